namespace SuperMultiMode.Properties {
    /// <summary>
    ///   厳密に型指定されたリソース クラスなどを検索するためのメソッドが用意されています。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SuperMultiMode.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Blue {
            get {
                object obj = ResourceManager.GetObject("CBT_Blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Blue2 {
            get {
                object obj = ResourceManager.GetObject("CBT_Blue2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Gray {
            get {
                object obj = ResourceManager.GetObject("CBT_Gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Green {
            get {
                object obj = ResourceManager.GetObject("CBT_Green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Green2 {
            get {
                object obj = ResourceManager.GetObject("CBT_Green2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Orange {
            get {
                object obj = ResourceManager.GetObject("CBT_Orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Red {
            get {
                object obj = ResourceManager.GetObject("CBT_Red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Violet {
            get {
                object obj = ResourceManager.GetObject("CBT_Violet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_White {
            get {
                object obj = ResourceManager.GetObject("CBT_White", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CBT_Yellow {
            get {
                object obj = ResourceManager.GetObject("CBT_Yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GARMETRO_1 {
            get {
                object obj = ResourceManager.GetObject("GARMETRO_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GARMETRO_Logo {
            get {
                object obj = ResourceManager.GetObject("GARMETRO_Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pipetty（次）の吸引準備を実行する。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Absorb {
            get {
                return ResourceManager.GetString("ids_Absorb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipet（次）にセットして吸引スイッチを押してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_AbsorbPlease {
            get {
                return ResourceManager.GetString("ids_AbsorbPlease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アドレスXの値が入力範囲(1～12)外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_AddressX {
            get {
                return ResourceManager.GetString("ids_AddressX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アドレスYの値が入力範囲(1～8)外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_AddressY {
            get {
                return ResourceManager.GetString("ids_AddressY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Super Multi Mode(BLE) に類似した文字列を検索します。
        /// </summary>
        internal static string ids_AplTitle {
            get {
                return ResourceManager.GetString("ids_AplTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログをクリアしますか？ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_CleadLog {
            get {
                return ResourceManager.GetString("ids_CleadLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートが閉じられました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_ClosePort {
            get {
                return ResourceManager.GetString("ids_ClosePort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Port Is Closed に類似した文字列を検索します。
        /// </summary>
        internal static string ids_ClosePort_r {
            get {
                return ResourceManager.GetString("ids_ClosePort_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信終了。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Complete {
            get {
                return ResourceManager.GetString("ids_Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   最終針に吐出終了通知 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_CompleteSend {
            get {
                return ResourceManager.GetString("ids_CompleteSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信切断中です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_CutOff {
            get {
                return ResourceManager.GetString("ids_CutOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Disconnecting に類似した文字列を検索します。
        /// </summary>
        internal static string ids_CutOff_r {
            get {
                return ResourceManager.GetString("ids_CutOff_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ピペットタイプが一致しません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DifferentRunMode {
            get {
                return ResourceManager.GetString("ids_DifferentRunMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ピペットの実行モードが一致しません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DifferentType {
            get {
                return ResourceManager.GetString("ids_DifferentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートが解放されました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DisconnectPort {
            get {
                return ResourceManager.GetString("ids_DisconnectPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Port Is Disconnected に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DisconnectPort_r {
            get {
                return ResourceManager.GetString("ids_DisconnectPort_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吐出出力中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Dispense {
            get {
                return ResourceManager.GetString("ids_Dispense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   残量を押し出しますか？ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DispenseRest {
            get {
                return ResourceManager.GetString("ids_DispenseRest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   残量を押し出します。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DispenseRestNow {
            get {
                return ResourceManager.GetString("ids_DispenseRestNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置情報が多重に登録されています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_DoubleRegistration {
            get {
                return ResourceManager.GetString("ids_DoubleRegistration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作業が終了してもよろしいですか？ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_EndProcess {
            get {
                return ResourceManager.GetString("ids_EndProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superフォワードモードを終了しますか？ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_EndSFModeByPipetty {
            get {
                return ResourceManager.GetString("ids_EndSFModeByPipetty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superフォワードモードを終了しますか？ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_EndSMModeByPipetty {
            get {
                return ResourceManager.GetString("ids_EndSMModeByPipetty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Error {
            get {
                return ResourceManager.GetString("ids_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラーが発生しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_ErroriTextAsian {
            get {
                return ResourceManager.GetString("ids_ErroriTextAsian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyからのデータ取得に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailAbsorbValue {
            get {
                return ResourceManager.GetString("ids_FailAbsorbValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyからの吸引量取得に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailAbsorbValueSM {
            get {
                return ResourceManager.GetString("ids_FailAbsorbValueSM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyからの情報取得に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailGetPipettyInfo {
            get {
                return ResourceManager.GetString("ids_FailGetPipettyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyからの送液能力要求が受理されませんでした。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailGetSpeed {
            get {
                return ResourceManager.GetString("ids_FailGetSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyからのバージョン情報取得に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailGetVersion {
            get {
                return ResourceManager.GetString("ids_FailGetVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログフォルダを作成できませんでした。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailMakeForder {
            get {
                return ResourceManager.GetString("ids_FailMakeForder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作許可の解除要求に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailOffRemote {
            get {
                return ResourceManager.GetString("ids_FailOffRemote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superマルチ終了要求に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailOffSuperMulti {
            get {
                return ResourceManager.GetString("ids_FailOffSuperMulti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Super単独終了要求に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailOffSuperSingle {
            get {
                return ResourceManager.GetString("ids_FailOffSuperSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイルのオープンに失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailOpenFile {
            get {
                return ResourceManager.GetString("ids_FailOpenFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートのオープンに失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailOpenPort {
            get {
                return ResourceManager.GetString("ids_FailOpenPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   単独ピペットチップ位置送り要求に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailSetSingle {
            get {
                return ResourceManager.GetString("ids_FailSetSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   マルチピペットチップ位置送り要求に失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailSetSuperMulti {
            get {
                return ResourceManager.GetString("ids_FailSetSuperMulti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   通信を正常に送信できませんでした。通信設定を確認して、再度実行してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_FailTransmit {
            get {
                return ResourceManager.GetString("ids_FailTransmit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Finish {
            get {
                return ResourceManager.GetString("ids_Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finished Start に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Finish_Start {
            get {
                return ResourceManager.GetString("ids_Finish_Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ホームポジション へ移動する。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Homing {
            get {
                return ResourceManager.GetString("ids_Homing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アドレスXの値が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidAddressX {
            get {
                return ResourceManager.GetString("ids_InvalidAddressX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アドレスYの値が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidAddressY {
            get {
                return ResourceManager.GetString("ids_InvalidAddressY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択された項目が無効のため、実行できません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Invalidate {
            get {
                return ResourceManager.GetString("ids_Invalidate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー領域が間違っています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidCopyArea {
            get {
                return ResourceManager.GetString("ids_InvalidCopyArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   コピー先が間違っています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidCopyDest {
            get {
                return ResourceManager.GetString("ids_InvalidCopyDest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   残存容量が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidDispenseValue {
            get {
                return ResourceManager.GetString("ids_InvalidDispenseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効なファイルです。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFile {
            get {
                return ResourceManager.GetString("ids_InvalidFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル中のドットマトリクス数が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileAddressX {
            get {
                return ResourceManager.GetString("ids_InvalidFileAddressX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル中のドットマトリクス数が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileAddressY {
            get {
                return ResourceManager.GetString("ids_InvalidFileAddressY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル中の混和時間が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileMixing {
            get {
                return ResourceManager.GetString("ids_InvalidFileMixing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Super Multi Mode(BLE) ではないファイルです。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileMode {
            get {
                return ResourceManager.GetString("ids_InvalidFileMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル中の処理順番が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileOrder {
            get {
                return ResourceManager.GetString("ids_InvalidFileOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ファイル中の残存容量が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidFileVolume {
            get {
                return ResourceManager.GetString("ids_InvalidFileVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   混和時間が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidMixingValue {
            get {
                return ResourceManager.GetString("ids_InvalidMixingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効なポートです。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidPort {
            get {
                return ResourceManager.GetString("ids_InvalidPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Invalid Port に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidPort_r {
            get {
                return ResourceManager.GetString("ids_InvalidPort_r", resourceCulture);
            }
        }
        
        /// <summary>
        ///   保存データの読み込みに失敗しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidRunData {
            get {
                return ResourceManager.GetString("ids_InvalidRunData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行指示データで無効な範囲が指定されました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidRunRange1 {
            get {
                return ResourceManager.GetString("ids_InvalidRunRange1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.セットの実行指示 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidRunRange2 {
            get {
                return ResourceManager.GetString("ids_InvalidRunRange2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   カスタム容量値が入力範囲外です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_InvalidVolume {
            get {
                return ResourceManager.GetString("ids_InvalidVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   日本語 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Language {
            get {
                return ResourceManager.GetString("ids_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に検体リザーバ位置 ({1},{2}) より {3}μl吸引 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogAbsorb {
            get {
                return ResourceManager.GetString("ids_LogAbsorb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に検体リザーバ位置 ({1},{2}) より {3}μl吐出 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogDispense {
            get {
                return ResourceManager.GetString("ids_LogDispense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に検体リザーバ位置 ({1},{2}) より {3}μl全量吐出 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogDispenseAll {
            get {
                return ResourceManager.GetString("ids_LogDispenseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に検体リザーバ位置 ({1},{2}) より {3}μl残量吐出 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogDispenseRest {
            get {
                return ResourceManager.GetString("ids_LogDispenseRest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyホーミング指示 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogHoming {
            get {
                return ResourceManager.GetString("ids_LogHoming", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} の混和終了 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogMixingEnd {
            get {
                return ResourceManager.GetString("ids_LogMixingEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に混和時間 {1}秒 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogMixingValue {
            get {
                return ResourceManager.GetString("ids_LogMixingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} のNo.{1} の設定 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogSetNumber {
            get {
                return ResourceManager.GetString("ids_LogSetNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No.{0} に検体リザーバ位置 ({1},{2}) 残液容量 {3}μl の設定 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogSetValue {
            get {
                return ResourceManager.GetString("ids_LogSetValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行日 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleDate {
            get {
                return ResourceManager.GetString("ids_LogTitleDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   湿度 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleHumidity {
            get {
                return ResourceManager.GetString("ids_LogTitleHumidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superマルチモード に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleMulti {
            get {
                return ResourceManager.GetString("ids_LogTitleMulti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   操作手順 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleOperation {
            get {
                return ResourceManager.GetString("ids_LogTitleOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipetty No. に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitlePipettyNo {
            get {
                return ResourceManager.GetString("ids_LogTitlePipettyNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   試薬 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleReagent {
            get {
                return ResourceManager.GetString("ids_LogTitleReagent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   備考 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleRemarks {
            get {
                return ResourceManager.GetString("ids_LogTitleRemarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   単独ピペット に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleSingle {
            get {
                return ResourceManager.GetString("ids_LogTitleSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superフォワードモード に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleSingleFowardMode {
            get {
                return ResourceManager.GetString("ids_LogTitleSingleFowardMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Super Multi Mode(BLE) ログ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleSuperMultiMode {
            get {
                return ResourceManager.GetString("ids_LogTitleSuperMultiMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleTemperature {
            get {
                return ResourceManager.GetString("ids_LogTitleTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   温度単位 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleTemperatureUnit {
            get {
                return ResourceManager.GetString("ids_LogTitleTemperatureUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チップ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleTip {
            get {
                return ResourceManager.GetString("ids_LogTitleTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   値 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleValue {
            get {
                return ResourceManager.GetString("ids_LogTitleValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作業者 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_LogTitleWorker {
            get {
                return ResourceManager.GetString("ids_LogTitleWorker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   混和出力中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Mixing {
            get {
                return ResourceManager.GetString("ids_Mixing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ランナー応答なし に類似した文字列を検索します。
        /// </summary>
        internal static string ids_NoneRespons {
            get {
                return ResourceManager.GetString("ids_NoneRespons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyと未通信状態。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_NotConnect {
            get {
                return ResourceManager.GetString("ids_NotConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吐出量が大きすぎます。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_OverDispenseValue {
            get {
                return ResourceManager.GetString("ids_OverDispenseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   混和時間が長すぎます。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_OverMixingValue {
            get {
                return ResourceManager.GetString("ids_OverMixingValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ピペットNo. に類似した文字列を検索します。
        /// </summary>
        internal static string ids_PipetteNo {
            get {
                return ResourceManager.GetString("ids_PipetteNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyがビジー状態です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_PipettyBusy {
            get {
                return ResourceManager.GetString("ids_PipettyBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipettyが動作不能です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_PipettyNotReady {
            get {
                return ResourceManager.GetString("ids_PipettyNotReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ポートが切断中です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_ReConnect {
            get {
                return ResourceManager.GetString("ids_ReConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置情報はすでに存在しています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_RegistError {
            get {
                return ResourceManager.GetString("ids_RegistError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Run {
            get {
                return ResourceManager.GetString("ids_Run", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_Running {
            get {
                return ResourceManager.GetString("ids_Running", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行パターンを選択してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_SelectExecutePattern {
            get {
                return ResourceManager.GetString("ids_SelectExecutePattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シリアルポートが接続されていません。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_SerialOpenMessage {
            get {
                return ResourceManager.GetString("ids_SerialOpenMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行パターンを設定、編集してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_SetExecutePattern {
            get {
                return ResourceManager.GetString("ids_SetExecutePattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したピペットが許容する最小吐出量を超えています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_SmallDispenseValue {
            get {
                return ResourceManager.GetString("ids_SmallDispenseValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   スタートエラー に類似した文字列を検索します。
        /// </summary>
        internal static string ids_StartError {
            get {
                return ResourceManager.GetString("ids_StartError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムがビジー状態です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_SystemBusy {
            get {
                return ResourceManager.GetString("ids_SystemBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superマルチモード動作ログ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleLoggingForm_Multi {
            get {
                return ResourceManager.GetString("ids_TitleLoggingForm_Multi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Super単独モード動作ログ に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleLogingForm_Single {
            get {
                return ResourceManager.GetString("ids_TitleLogingForm_Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ログファイルの保存先指定 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitlePathForm_Log {
            get {
                return ResourceManager.GetString("ids_TitlePathForm_Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SuperMultiMode(BLE)の実行指示データ保存先指定 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitlePathForm_Pattern {
            get {
                return ResourceManager.GetString("ids_TitlePathForm_Pattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   配置情報登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleRegistForm {
            get {
                return ResourceManager.GetString("ids_TitleRegistForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   作業者登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleRegistForm_Operator {
            get {
                return ResourceManager.GetString("ids_TitleRegistForm_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   試薬リザーバ配置登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleRegistForm_Reagent {
            get {
                return ResourceManager.GetString("ids_TitleRegistForm_Reagent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   チップスタンド配置登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleRegistForm_Tip {
            get {
                return ResourceManager.GetString("ids_TitleRegistForm_Tip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superフォワードモード実行指示データ選択 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleSuperMultiForm_SFExecute {
            get {
                return ResourceManager.GetString("ids_TitleSuperMultiForm_SFExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superフォワードモード実行指示データ登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleSuperMultiForm_SFRegist {
            get {
                return ResourceManager.GetString("ids_TitleSuperMultiForm_SFRegist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superマルチモード実行指示データ選択 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleSuperMultiForm_SMExecute {
            get {
                return ResourceManager.GetString("ids_TitleSuperMultiForm_SMExecute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Superマルチモード実行指示データ登録 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_TitleSuperMultiForm_SMRegist {
            get {
                return ResourceManager.GetString("ids_TitleSuperMultiForm_SMRegist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   μl に類似した文字列を検索します。
        /// </summary>
        internal static string ids_UnitofValue {
            get {
                return ResourceManager.GetString("ids_UnitofValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吸引待機中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitAbsorb {
            get {
                return ResourceManager.GetString("ids_WaitAbsorb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吸引値の上限値は {0} です。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitAbsorbValue {
            get {
                return ResourceManager.GetString("ids_WaitAbsorbValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吸引値の上限値を超えています。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitAbsorbValue2 {
            get {
                return ResourceManager.GetString("ids_WaitAbsorbValue2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吐出待機中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitDispense {
            get {
                return ResourceManager.GetString("ids_WaitDispense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吐出実行要求を送信しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitDispenseCommand {
            get {
                return ResourceManager.GetString("ids_WaitDispenseCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   残量吐出中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitDispenseRest {
            get {
                return ResourceManager.GetString("ids_WaitDispenseRest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   混和要求送信 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitMixingCommand {
            get {
                return ResourceManager.GetString("ids_WaitMixingCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   混和待機中 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitMixingStart {
            get {
                return ResourceManager.GetString("ids_WaitMixingStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pipetty（次）にセットして吸引スイッチを押してください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitOffAbsorbSW {
            get {
                return ResourceManager.GetString("ids_WaitOffAbsorbSW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   吐出準備が完了するまでお待ちください。 に類似した文字列を検索します。
        /// </summary>
        internal static string ids_WaitPermittedDispense {
            get {
                return ResourceManager.GetString("ids_WaitPermittedDispense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteA_1 {
            get {
                object obj = ResourceManager.GetObject("pipetteA_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteA_2 {
            get {
                object obj = ResourceManager.GetObject("pipetteA_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteA_3 {
            get {
                object obj = ResourceManager.GetObject("pipetteA_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteB_1 {
            get {
                object obj = ResourceManager.GetObject("pipetteB_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteB_2 {
            get {
                object obj = ResourceManager.GetObject("pipetteB_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   type ビットマップ に類似した (アイコン) を検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pipetteB_3 {
            get {
                object obj = ResourceManager.GetObject("pipetteB_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
