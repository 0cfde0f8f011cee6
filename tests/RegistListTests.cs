using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperMultiMode.Tests
{
    // 登録リスト（作業者・試薬・チップ、MAC/IDリスト、ピペッティ登録情報）の保存と読み込み
    public class RegistListTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own randomly named
        /// folder.
        /// </summary>
        private readonly string m_strDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// A duplicate entry returns false and is not stored. The loaded list keeps the order in
        /// which the entries were added.
        /// </summary>
        [Fact]
        public void RegistListRefusesDuplicatesAndLoadsBack()
        {
            REGIST_LIST List = new REGIST_LIST();
            List.Init();
            List.SetFilePath(Path.Combine(m_strDir, "pptWorkerList.dat"));
            Assert.True(List.AddRegist("Tanaka"));
            Assert.True(List.AddRegist("Suzuki"));
            Assert.False(List.AddRegist("Tanaka"));
            List.SaveData();

            REGIST_LIST Loaded = new REGIST_LIST();
            Loaded.Init();
            Loaded.SetFilePath(List.m_strFilePath);
            Assert.True(Loaded.LoadData());
            Assert.Equal(new object[] { "Tanaka", "Suzuki" }, Loaded.m_RegistArray.ToArray());
        }

        /// <summary>
        /// Adding a known MAC again returns true and replaces its ID, and an empty ID is refused.
        /// The file therefore holds one pair, whose ID column (GetData index 1) reads back as the
        /// second ID.
        /// </summary>
        [Fact]
        public void RegistList2UpdatesTheIdOfAKnownMac()
        {
            REGIST_LIST_2 List = new REGIST_LIST_2();
            List.Init();
            List.SetFilePath(Path.Combine(m_strDir, "PipettyMacList.dat"), Path.Combine(m_strDir, "PipettyIdList.dat"));
            Assert.True(List.AddRegist("D0 11 22 33 44 01 ", "HA0001"));
            Assert.True(List.AddRegist("D0 11 22 33 44 01 ", "HA0009"));
            Assert.False(List.AddRegist("D0 11 22 33 44 02 ", ""));
            List.SaveData();

            REGIST_LIST_2 Loaded = new REGIST_LIST_2();
            Loaded.Init();
            Loaded.SetFilePath(List.m_strFilePath[0], List.m_strFilePath[1]);
            Assert.True(Loaded.LoadData());
            Assert.Equal(1, Loaded.GetRegistNum());
            Assert.Equal("HA0009", Loaded.GetData(1, Loaded.Search(0, "D0 11 22 33 44 01 ")));
        }

        /// <summary>
        /// Only slot 2 is filled, including a device number of 1. After loading, the slot is found
        /// by its MAC, while unused slot 0 reads type −1. Because the device number is not
        /// restored, IsAllDeviceClose reports true.
        /// </summary>
        [Fact]
        public void PipettyRegistInfoKeepsThreeSlotsButNotTheDeviceNumber()
        {
            PIPETTY_REGIST_INFO Info = new PIPETTY_REGIST_INFO();
            Info.Init();
            Info.SetFilePath(Path.Combine(m_strDir, "PipettyRegistInfo.dat"));
            Info.m_PipettyInfo[2].nType = 1;
            Info.m_PipettyInfo[2].wMaxVolume = 200;
            Info.m_PipettyInfo[2].strId = "LA0002";
            Info.m_PipettyInfo[2].strMacAddress = "D0 11 22 33 44 02";
            Info.m_PipettyInfo[2].nDeviceNo = 1;
            Info.SaveData();

            PIPETTY_REGIST_INFO Loaded = new PIPETTY_REGIST_INFO();
            Loaded.Init();
            Loaded.SetFilePath(Info.m_strFilePath);
            Assert.True(Loaded.LoadData());
            Assert.Equal(2, Loaded.SearchMacAddressIndex("D0 11 22 33 44 02"));
            Assert.Equal("LA0002", Loaded.GetData(2).strId);
            Assert.Equal(200, Loaded.GetData(2).wMaxVolume);
            Assert.Equal(-1, Loaded.GetData(0).nType);
            Assert.True(Loaded.IsAllDeviceClose());
        }
    }
}
