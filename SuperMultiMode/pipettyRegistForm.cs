/*
 * Assigns a BLE pipette to one of the slots listed in cmbPipettyProSel. The caller must call
 * SetPipettyInfo, SetSharedMemory and SetPipettyBTList before showing the form, because Load and
 * every handler read those fields. Registering opens the device by its MAC address, reads the ID
 * and flash pages A and B, and closes the device again. It then writes the class, the maximum
 * volume, the ID and the MAC into the selected slot, saves both lists, and redraws the combo box
 * and the list box.
 */
using LormeNix.UserClass;
using System;
using System.Windows.Forms;

namespace SuperMultiMode
{
    /// <summary>
    /// ピペット登録画面クラス（pipetty Pro 1～3にBLEピペットを割り当てる）
    /// </summary>
    public partial class pipettyRegistForm : Form
    {
        #region メンバー変数
        PIPETTY_REGIST_INFO m_PipettyRegist;    // 呼び出し元と同じm_PipettyInfoを参照する
        SharedMemoryCtrl m_SharedMemoryCtrl;
        REGIST_LIST_2 m_PipettyBTList;          // 0:MACアドレス(末尾スペース付き) 1:ID

        // ピペットクラス(PIPETTY_CLASS)ごとの公称容量[μL]
        private static readonly double[] m_dNominalVolume = { 20d, 250d, 1000d };
        #endregion

        public pipettyRegistForm()
        {
            InitializeComponent();
        }

        public void SetPipettyInfo(ref PIPETTY_REGIST_INFO PipettyRegist)
        {
            m_PipettyRegist = PipettyRegist;
        }

        public void SetSharedMemory(ref SharedMemoryCtrl BleSharedMemoryCtrl)
        {
            m_SharedMemoryCtrl = BleSharedMemoryCtrl;
        }

        public void SetPipettyBTList(ref REGIST_LIST_2 PipettyBTList)
        {
            m_PipettyBTList = PipettyBTList;
        }

        private void pipettyRegistForm_Load(object sender, EventArgs e)
        {
            MakeMacAddressList();
            // Setting the index raises SelectedIndexChanged only when the index actually changes,
            // which is why the next line calls the handler directly.
            cmbPipettyProSel.SelectedIndex = 0;
            cmbPipettyProSel_SelectedIndexChanged(sender, e);   // 再表示で選択が変わらない場合も表示する
            MakeRegistList();
        }

        private void cmbPipettyProSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assigning Text raises cmbMacAddress_TextChanged, which fills in the ID box for this
            // MAC.
            cmbMacAddress.Text = m_PipettyRegist.m_PipettyInfo[cmbPipettyProSel.SelectedIndex].strMacAddress;
        }

        private void cmbMacAddress_TextChanged(object sender, EventArgs e)
        {
            // 既知のMACアドレスならIDを表示する
            int nIndex = m_PipettyBTList.Search(0, cmbMacAddress.Text.Trim() + " ");
            textPipettyId.Text = (nIndex >= 0) ? m_PipettyBTList.GetData(1, nIndex) : "";
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            int nSel = cmbPipettyProSel.SelectedIndex;
            string strMac = cmbMacAddress.Text.Trim();
            string strId = "";
            byte[] byFlashBuffA = new byte[128];
            byte[] byFlashBuffB = new byte[128];
            bool bRead = false;
            short nDeviceNo = -1;
            short nRet;

            // A missing slot selection or a blank MAC stops the method before any BLE access takes
            // place.
            if ((nSel < 0) || (strMac.Length == 0))
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_Invalidate, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int nSlot = m_PipettyRegist.SearchMacAddressIndex(strMac);
            // The MAC may already be in the selected slot, which allows re-registration, but it
            // may not be in a different slot.
            if ((nSlot >= 0) && (nSlot != nSel))
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_DoubleRegistration, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Disabling the button and pumping messages repaints it before the blocking BLE calls,
            // and it prevents a second click while they run.
            btnRegist.Enabled = false;
            Application.DoEvents();

            // 接続してID・クラス(フラッシュA面[6])・最大容量(フラッシュB面)を読み、切断する
            nRet = BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref nDeviceNo, strMac);
            if (nRet == (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS)
            {
                strId = BleUtyCls.fnGetPipettyNo(ref m_SharedMemoryCtrl, nDeviceNo);
                // The && chain short-circuits, so an empty ID skips both flash reads, and a failed
                // A read skips the B read. The final class check keeps byFlashBuffA[6] within the
                // nominal-volume table.
                bRead = (strId.Length > 0)
                    && BleUtyCls.fnGetFlashDataA(ref m_SharedMemoryCtrl, ref byFlashBuffA, 0, nDeviceNo)
                    && BleUtyCls.fnGetFlashDataB(ref m_SharedMemoryCtrl, ref byFlashBuffB, 6, nDeviceNo)
                    && (byFlashBuffA[6] <= (byte)PIPETTY_CLASS.USM_PIPETTY_CLASS_SL);
            }
            // The port is closed whenever a device number was assigned, even if the open or the
            // reads failed.
            if (nDeviceNo >= 0)
            {
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref nDeviceNo);
            }
            btnRegist.Enabled = true;

            // The error messages are shown only after the port is closed and the button is enabled
            // again.
            if (nRet != (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_FailOpenPort, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (bRead == false)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_FailGetPipettyInfo, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The class byte picks the starting volume; for example, byte 2 gives 1000 μL.
            // fnCheckPipettyMaxVal can then change this value using the two flash buffers.
            double dMaxVal = m_dNominalVolume[byFlashBuffA[6]];
            UtyCls.fnCheckPipettyMaxVal(ref dMaxVal, byFlashBuffA, byFlashBuffB);

            m_PipettyRegist.m_PipettyInfo[nSel].nType = byFlashBuffA[6];
            // The cast to UInt16 drops any fractional microlitres.
            m_PipettyRegist.m_PipettyInfo[nSel].wMaxVolume = (UInt16)dMaxVal;
            m_PipettyRegist.m_PipettyInfo[nSel].strId = strId;
            m_PipettyRegist.m_PipettyInfo[nSel].strMacAddress = strMac;
            m_PipettyRegist.m_PipettyInfo[nSel].strComPort = "----";
            m_PipettyRegist.SaveData();

            // BaseSettingFormの検索(fnGetMacAddressBTHLEの末尾スペース付き形式)でIDが出るように登録する
            m_PipettyBTList.AddRegist(strMac + " ", strId);
            // Both lists are saved here, so the registration remains after the form closes.
            m_PipettyBTList.SaveData();

            // Rebuilding the list clears the items, so the MAC and ID are then set again to show
            // the newly registered pipette.
            MakeMacAddressList();
            cmbMacAddress.Text = strMac;
            textPipettyId.Text = strId;
            MakeRegistList();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MakeMacAddressList()
        {
            cmbMacAddress.Items.Clear();
            for (int i = 0; i < m_PipettyBTList.GetRegistNum(); i++)
            {
                cmbMacAddress.Items.Add(m_PipettyBTList.GetData(0, i).Trim());
            }
        }

        private void MakeRegistList()
        {
            listBoxRegist.Items.Clear();
            // One line is built for each combo entry, which assumes that m_PipettyInfo has at
            // least as many slots.
            for (int i = 0; i < cmbPipettyProSel.Items.Count; i++)
            {
                PIPETTY_INFO PipettyInfo = m_PipettyRegist.m_PipettyInfo[i];
                string str = cmbPipettyProSel.Items[i].ToString() + " : ";
                // A negative nType marks an unassigned slot, which is shown as "----".
                if (PipettyInfo.nType < 0)
                {
                    str += "----";
                }
                else
                {
                    str += PipettyInfo.strId + " : " + PipettyInfo.strMacAddress + " : " + PipettyInfo.wMaxVolume + " μL";
                }
                listBoxRegist.Items.Add(str);
            }
        }
    }
}
