/*
 * Dialog for adding names to three registration lists, keeping a popup-message preference in
 * application settings, and listing nearby BLE devices found through WMI. The caller hands in the
 * lists, the shared-memory controller and the device-to-id list through the Set methods before
 * showing the form. Load calls MakePipettyProList, which reads m_PipettyBTList. That method fills
 * three combo boxes in lockstep, so index i in each refers to the same device.
 * MakePipettyProIdList and AllSerialPortCheck read those combos back by index.
 */
using LormeNix.UserClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SuperMultiMode
{
    public class BaseSettingForm : Form
    {
        /// <summary>
        /// Only the references passed to SetDataList are held here, so entries added by this form
        /// go into the caller's lists, and each one is saved right after it is added.
        /// </summary>
        REGIST_LIST m_WorkerList;
        REGIST_LIST m_ReagentList;
        REGIST_LIST m_ChipList;

        SharedMemoryCtrl m_SharedMemoryCtrl;
        /// <summary>
        /// Device number for the BLE calls. SetSharedMemory sets it to -1, and the open and close
        /// calls take it by ref and may change it.
        /// </summary>
        Int16 m_nDeviceNo;

        /// <summary>
        /// Maps a MAC address to an id: lookups search column 0 for the MAC and read the id from
        /// column 1.
        /// </summary>
        REGIST_LIST_2 m_PipettyBTList;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblWorker;
        private System.Windows.Forms.Label lblReagent;
        private System.Windows.Forms.Label lblChip;
        private System.Windows.Forms.TextBox textWorker;
        private System.Windows.Forms.TextBox textReagent;
        private System.Windows.Forms.TextBox textChip;
        private System.Windows.Forms.Button btnWorkerRegist;
        private System.Windows.Forms.Button btnWorkerList;
        private System.Windows.Forms.Button btnReagentList;
        private System.Windows.Forms.Button btnReagentRegist;
        private System.Windows.Forms.Button btnChipList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnChipRegist;
        private System.Windows.Forms.Button btnBaseClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cmbPopupMessageSet;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSerachPipetty;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cmbSetPipettyId1;
        private System.Windows.Forms.ComboBox cmbSetMacAddress1;
        private System.Windows.Forms.ComboBox cmbSerialPort;
        private System.Windows.Forms.ListBox listBoxPipetty;


        public BaseSettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before any register or list button is used; until then the three list
        /// fields are null.
        /// </summary>
        public void SetDataList(ref REGIST_LIST WorkerList, ref REGIST_LIST ReagentList, ref REGIST_LIST ChipList)
        {
            m_WorkerList = WorkerList;
            m_ReagentList = ReagentList;
            m_ChipList = ChipList;
        }

        /// <summary>
        /// Resets the device number to -1 along with storing the controller.
        /// </summary>
        public void SetSharedMemory(ref SharedMemoryCtrl BleSharedMemoryCtrl)
        {
            m_SharedMemoryCtrl = BleSharedMemoryCtrl;
            m_nDeviceNo = -1;
        }

        public void SetPipettyBTList(ref REGIST_LIST_2 PipettyBTList)
        {
            m_PipettyBTList = PipettyBTList;
        }

        /// <summary>
        /// Clears the entry boxes, turns the saved boolean into a combo index (true gives 0, false
        /// gives 1), builds the device lists, then shrinks the window if it is larger than its
        /// screen.
        /// </summary>
        private void BaseSettingForm_Load(object sender, EventArgs e)
        {
            textWorker.Text = "";
            textReagent.Text = "";
            textChip.Text = "";

            if (Properties.Settings.Default.m_bPopupMessage == true)
            {
                cmbPopupMessageSet.SelectedIndex = 0;
            }
            else
            {
                cmbPopupMessageSet.SelectedIndex = 1;
            }

            MakePipettyProList();
            MakePipettyProIdList();

            int screenHight = Screen.GetBounds(this).Height;
            int screenWidth = Screen.GetBounds(this).Width;

            Size clientSize = this.ClientSize;
            Size formSize = this.Size;

            // Example: form 1000x700, client 984x661, screen 800x600. The border width is 16, so
            // the width becomes 784; the border height is 39, so the height becomes 561.
            // SetDesktopBounds(0, 0, 784, 561) is then called. When only one side is too big, the
            // other side takes the full form size.
            if ((formSize.Width > screenWidth) || (formSize.Height > screenHight))
            {
                Int32 borderSize;

                borderSize = formSize.Width - clientSize.Width;

                if (formSize.Width > screenWidth)
                {
                    clientSize.Width = screenWidth - borderSize;
                }
                else
                {
                    clientSize.Width = formSize.Width;
                }

                borderSize = formSize.Height - clientSize.Height;

                if (formSize.Height > screenHight)
                {
                    clientSize.Height = screenHight - borderSize;
                }
                else
                {
                    clientSize.Height = formSize.Height;
                }

                this.SetDesktopBounds(0, 0, clientSize.Width, clientSize.Height);
            }
        }

        /// <summary>
        /// Turns the combo back into the setting (index 0 is true, anything else false); Save
        /// writes it out so the next Load sees it.
        /// </summary>
        private void BaseSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            textWorker.Text = "";
            textReagent.Text = "";
            textChip.Text = "";

            if (cmbPopupMessageSet.SelectedIndex == 0)
            {
                Properties.Settings.Default.m_bPopupMessage = true;
            }
            else
            {
                Properties.Settings.Default.m_bPopupMessage = false;
            }
            Properties.Settings.Default.Save();
        }

        private void BaseSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Empty text shows the invalid-input message. If AddRegist returns false, the registration
        /// error is shown and nothing is saved. The list is saved only after a successful add. The
        /// reagent and chip handlers follow the same pattern.
        /// </summary>
        private void btnWorkerRegist_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textWorker.Text) == true)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_Invalidate, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (m_WorkerList.AddRegist(textWorker.Text) == false)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_RegistError, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_WorkerList.SaveData();
        }

        /// <summary>
        /// Opens a modal list dialog on the worker list with selector 0; the reagent and chip
        /// handlers pass 1 and 2.
        /// </summary>
        private void btnWorkerList_Click(object sender, EventArgs e)
        {
            RegistListForm RegistListDlg = new RegistListForm();
            RegistListDlg.SetData(ref m_WorkerList, 0);
            RegistListDlg.ShowDialog();
        }

        private void btnReagentRegist_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textReagent.Text) == true)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_Invalidate, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (m_ReagentList.AddRegist(textReagent.Text) == false)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_RegistError, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_ReagentList.SaveData();
        }

        private void btnReagentList_Click(object sender, EventArgs e)
        {
            RegistListForm RegistListDlg = new RegistListForm();
            RegistListDlg.SetData(ref m_ReagentList, 1);
            RegistListDlg.ShowDialog();
        }

        private void btnChipRegist_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textChip.Text) == true)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_Invalidate, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (m_ChipList.AddRegist(textChip.Text) == false)
            {
                MessageBox.Show(SuperMultiMode.Properties.Resources.ids_RegistError, SuperMultiMode.Properties.Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_ChipList.SaveData();
        }

        private void btnChipList_Click(object sender, EventArgs e)
        {
            RegistListForm RegistListDlg = new RegistListForm();
            RegistListDlg.SetData(ref m_ChipList, 2);
            RegistListDlg.ShowDialog();
        }

        private void btnBaseClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This is the handler InitializeComponent attaches to the close button.
        /// </summary>
        private void btnBaseClose_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The button stays disabled while the WMI query and list rebuild run on the UI thread,
        /// then is enabled again.
        /// </summary>
        private void btnSerachPipetty_Click(object sender, EventArgs e)
        {
            btnSerachPipetty.Enabled = false;
            MakePipettyProList();
            MakePipettyProIdList();
            btnSerachPipetty.Enabled = true;
        }

        /// <summary>
        /// Walks the device combos by index, up to the count of the id combo. It opens a BLE
        /// connection by MAC and reads the device's id. If that id differs from the shown one, it
        /// adds the MAC/id pair and saves only when AddRegist reports success. The port is closed
        /// on every pass, whether or not the open succeeded.
        /// </summary>
        private void AllSerialPortCheck()
        {
            String SerialPortName;
            String PipettyName;
            String strMac;
            String strPipettyID;
            int max = cmbSetPipettyId1.Items.Count;
            int i;
            Int16 ret = -1;

            for (i = 0; i < max; i++)
            {
                SerialPortName = cmbSerialPort.Items[i].ToString();
                PipettyName = cmbSetPipettyId1.Items[i].ToString();
                strMac = cmbSetMacAddress1.Items[i].ToString();

                // A connection counts as usable only when the device number is non-negative and
                // the result equals SUCCESS.
                ret = BleUtyCls.fnOpenBlePort2(ref m_SharedMemoryCtrl, ref m_nDeviceNo, strMac);
                if ((m_nDeviceNo >= 0) && (ret == (int)BleCommon.BLE_CONNECT_RESULT.SUCCESS))
                {
                    strPipettyID = BleUtyCls.fnGetPipettyNo(ref m_SharedMemoryCtrl, m_nDeviceNo);
                    if (strPipettyID != PipettyName)
                    {
                        if (m_PipettyBTList.AddRegist(strMac, strPipettyID) == true)
                        {
                            m_PipettyBTList.SaveData();
                        }
                    }
                }
                BleUtyCls.fnCloseBlePort(ref m_SharedMemoryCtrl, ref m_nDeviceNo);
            }

        }

        /// <summary>
        /// Rebuilds the three parallel combos from every Win32_PnPEntity whose Name contains
        /// "Nordic_UART". Each kept device adds exactly one item to each combo, which keeps the
        /// indexes aligned.
        /// </summary>
        private void MakePipettyProList()
        {
            cmbSerialPort.Items.Clear();
            cmbSetPipettyId1.Items.Clear();
            cmbSetMacAddress1.Items.Clear();

            var classObject = new ManagementClass("Win32_PnPEntity");
            var instanceCollection = classObject.GetInstances();


            Regex regex = new Regex(@"Nordic_UART");

            foreach (ManagementObject obj in instanceCollection)
            {
                var name = obj.GetPropertyValue("Name");
                if (name != null)
                {
                    string strName = name.ToString();
                    if (regex.IsMatch(strName))
                    {
                        var dev_id = obj.GetPropertyValue("DeviceID");
                        string str;
                        // Default all-zero MAC: if DeviceID is null it stays this value, and the
                        // check below then skips the device.
                        string strMac = "00 00 00 00 00 00";

                        if (dev_id != null)
                        {
                            str = dev_id.ToString();
                            // Only BTHLE device ids are parsed for a MAC; any other id skips the
                            // device before anything is added.
                            if (str.StartsWith("BTHLE"))
                            {
                                strMac = BleUtyCls.fnGetMacAddressBTHLE(str);
                            }
                            else
                            {
                                continue;
                            }
                        }

                        if (strMac.StartsWith("00 00 00 00 00 00"))
                        {
                            continue;
                        }

                        cmbSetMacAddress1.Items.Add(strMac);
                        // The port column only gets a "----" placeholder, so its index matches the
                        // other two combos.
                        cmbSerialPort.Items.Add("----");
                        // A MAC already in the list shows its registered id.
                        int iRet = m_PipettyBTList.Search(0, strMac);
                        if (iRet >= 0)
                        {
                            str = m_PipettyBTList.GetData(1, iRet);
                        }
                        else
                        {
                            // An unregistered MAC shows its last three bytes without spaces. This
                            // assumes pairs separated by single spaces, as in the default literal.
                            // Example: "AA BB CC DD EE FF" gives "DD" from 9, "EE" from 12 and
                            // "FF" from 15, so the id is "DDEEFF".
                            str = strMac.Substring(9, 2);
                            str += strMac.Substring(12, 2);
                            str += strMac.Substring(15, 2);
                        }

                        cmbSetPipettyId1.Items.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one list box line per device as "id : mac", pairing index i of the id and MAC
        /// combos. It relies on MakePipettyProList having filled both combos to the same count.
        /// </summary>
        private void MakePipettyProIdList()
        {
            listBoxPipetty.Items.Clear();
            {
                String strId;
                int max = cmbSetPipettyId1.Items.Count;
                int i;

                for (i = 0; i < max; i++)
                {
                    strId = cmbSetPipettyId1.Items[i].ToString();
                    strId += " : ";
                    strId += cmbSetMacAddress1.Items[i].ToString();
                    listBoxPipetty.Items.Add(strId);
                }
            }

        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base form
        /// release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Texts and positions come from the form's resources. The popup combo
        /// gets two items, so indexes 0 and 1 match the Load and FormClosed mapping. The close
        /// button is attached to btnBaseClose_Click_1, and the Load, FormClosing and FormClosed
        /// events are attached to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSettingForm));
            this.lblWorker = new System.Windows.Forms.Label();
            this.lblReagent = new System.Windows.Forms.Label();
            this.lblChip = new System.Windows.Forms.Label();
            this.textWorker = new System.Windows.Forms.TextBox();
            this.textReagent = new System.Windows.Forms.TextBox();
            this.textChip = new System.Windows.Forms.TextBox();
            this.btnWorkerRegist = new System.Windows.Forms.Button();
            this.btnWorkerList = new System.Windows.Forms.Button();
            this.btnReagentList = new System.Windows.Forms.Button();
            this.btnReagentRegist = new System.Windows.Forms.Button();
            this.btnChipList = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnChipRegist = new System.Windows.Forms.Button();
            this.btnBaseClose = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbPopupMessageSet = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSerachPipetty = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.listBoxPipetty = new System.Windows.Forms.ListBox();
            this.cmbSetPipettyId1 = new System.Windows.Forms.ComboBox();
            this.cmbSetMacAddress1 = new System.Windows.Forms.ComboBox();
            this.cmbSerialPort = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWorker
            // 
            resources.ApplyResources(this.lblWorker, "lblWorker");
            this.lblWorker.Name = "lblWorker";
            // 
            // lblReagent
            // 
            resources.ApplyResources(this.lblReagent, "lblReagent");
            this.lblReagent.Name = "lblReagent";
            // 
            // lblChip
            // 
            resources.ApplyResources(this.lblChip, "lblChip");
            this.lblChip.Name = "lblChip";
            // 
            // textWorker
            // 
            resources.ApplyResources(this.textWorker, "textWorker");
            this.textWorker.Name = "textWorker";
            // 
            // textReagent
            // 
            resources.ApplyResources(this.textReagent, "textReagent");
            this.textReagent.Name = "textReagent";
            // 
            // textChip
            // 
            resources.ApplyResources(this.textChip, "textChip");
            this.textChip.Name = "textChip";
            // 
            // btnWorkerRegist
            // 
            resources.ApplyResources(this.btnWorkerRegist, "btnWorkerRegist");
            this.btnWorkerRegist.Name = "btnWorkerRegist";
            this.btnWorkerRegist.UseVisualStyleBackColor = true;
            this.btnWorkerRegist.Click += new System.EventHandler(this.btnWorkerRegist_Click);
            // 
            // btnWorkerList
            // 
            resources.ApplyResources(this.btnWorkerList, "btnWorkerList");
            this.btnWorkerList.Name = "btnWorkerList";
            this.btnWorkerList.UseVisualStyleBackColor = true;
            this.btnWorkerList.Click += new System.EventHandler(this.btnWorkerList_Click);
            // 
            // btnReagentList
            // 
            resources.ApplyResources(this.btnReagentList, "btnReagentList");
            this.btnReagentList.Name = "btnReagentList";
            this.btnReagentList.UseVisualStyleBackColor = true;
            this.btnReagentList.Click += new System.EventHandler(this.btnReagentList_Click);
            // 
            // btnReagentRegist
            // 
            resources.ApplyResources(this.btnReagentRegist, "btnReagentRegist");
            this.btnReagentRegist.Name = "btnReagentRegist";
            this.btnReagentRegist.UseVisualStyleBackColor = true;
            this.btnReagentRegist.Click += new System.EventHandler(this.btnReagentRegist_Click);
            // 
            // btnChipList
            // 
            resources.ApplyResources(this.btnChipList, "btnChipList");
            this.btnChipList.Name = "btnChipList";
            this.btnChipList.UseVisualStyleBackColor = true;
            this.btnChipList.Click += new System.EventHandler(this.btnChipList_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnWorkerList);
            this.groupBox1.Controls.Add(this.btnWorkerRegist);
            this.groupBox1.Controls.Add(this.textWorker);
            this.groupBox1.Controls.Add(this.lblWorker);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnReagentList);
            this.groupBox2.Controls.Add(this.btnReagentRegist);
            this.groupBox2.Controls.Add(this.textReagent);
            this.groupBox2.Controls.Add(this.lblReagent);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btnChipList);
            this.groupBox3.Controls.Add(this.btnChipRegist);
            this.groupBox3.Controls.Add(this.textChip);
            this.groupBox3.Controls.Add(this.lblChip);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnChipRegist
            // 
            resources.ApplyResources(this.btnChipRegist, "btnChipRegist");
            this.btnChipRegist.Name = "btnChipRegist";
            this.btnChipRegist.UseVisualStyleBackColor = true;
            this.btnChipRegist.Click += new System.EventHandler(this.btnChipRegist_Click);
            // 
            // btnBaseClose
            // 
            resources.ApplyResources(this.btnBaseClose, "btnBaseClose");
            this.btnBaseClose.Name = "btnBaseClose";
            this.btnBaseClose.UseVisualStyleBackColor = true;
            this.btnBaseClose.Click += new System.EventHandler(this.btnBaseClose_Click_1);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbPopupMessageSet);
            this.groupBox4.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // cmbPopupMessageSet
            // 
            this.cmbPopupMessageSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPopupMessageSet.FormattingEnabled = true;
            this.cmbPopupMessageSet.Items.AddRange(new object[] {
            resources.GetString("cmbPopupMessageSet.Items"),
            resources.GetString("cmbPopupMessageSet.Items1")});
            resources.ApplyResources(this.cmbPopupMessageSet, "cmbPopupMessageSet");
            this.cmbPopupMessageSet.Name = "cmbPopupMessageSet";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnSerachPipetty
            // 
            resources.ApplyResources(this.btnSerachPipetty, "btnSerachPipetty");
            this.btnSerachPipetty.Name = "btnSerachPipetty";
            this.btnSerachPipetty.UseVisualStyleBackColor = true;
            this.btnSerachPipetty.Click += new System.EventHandler(this.btnSerachPipetty_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.listBoxPipetty);
            this.groupBox5.Controls.Add(this.btnSerachPipetty);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // listBoxPipetty
            // 
            resources.ApplyResources(this.listBoxPipetty, "listBoxPipetty");
            this.listBoxPipetty.FormattingEnabled = true;
            this.listBoxPipetty.Name = "listBoxPipetty";
            // 
            // cmbSetPipettyId1
            // 
            this.cmbSetPipettyId1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSetPipettyId1, "cmbSetPipettyId1");
            this.cmbSetPipettyId1.FormattingEnabled = true;
            this.cmbSetPipettyId1.Name = "cmbSetPipettyId1";
            // 
            // cmbSetMacAddress1
            // 
            this.cmbSetMacAddress1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSetMacAddress1, "cmbSetMacAddress1");
            this.cmbSetMacAddress1.FormattingEnabled = true;
            this.cmbSetMacAddress1.Name = "cmbSetMacAddress1";
            // 
            // cmbSerialPort
            // 
            this.cmbSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSerialPort, "cmbSerialPort");
            this.cmbSerialPort.FormattingEnabled = true;
            this.cmbSerialPort.Name = "cmbSerialPort";
            // 
            // BaseSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbSetPipettyId1);
            this.Controls.Add(this.cmbSetMacAddress1);
            this.Controls.Add(this.cmbSerialPort);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnBaseClose);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "BaseSettingForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseSettingForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseSettingForm_FormClosed);
            this.Load += new System.EventHandler(this.BaseSettingForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
