/*
 * Shows a dialog for choosing how the program talks to a device: serial-port settings, a TCP
 * address and port, and which of the two to use. On Load the combo boxes are filled from lists
 * built by CreateDataTable and then set from the current values held in ComPortConfig, so the
 * dialog shows ComPortConfig rather than the file. On OK the entries are checked, copied back into
 * ComPortConfig and then written to ComPortDefaultValue.config by SaveToXML. SaveToXML reads the
 * port name from ComPortConfig, so it has to run after that copy. Cancel only sets DialogResult
 * and changes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Media;
using System.Windows.Forms;
using ComSvr;

namespace Win645_2007
{
	public class ComPortSetting : Form
	{
		/// <summary>
		/// Selects which list CreateDataTable builds; the order of the members plays no part.
		/// </summary>
		private enum SerialPortParameter
		{
			DataBit,
			StopBit,
			Parity,
			SerialPortName,
			BaudRate
		}

		private Button btnSubmit;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private ComboBox comboBox_SerialPort;

		private ComboBox comboBox_BaudRate;

		private ComboBox comboBox_DataBit;

		private ComboBox comboBox_StopBit;

		private ComboBox comboBox_Parity;

		private CheckBox chk_RTS;

		private CheckBox chk_DTR;

		private Button btnCancel;

		private Label label6;

		/// <summary>
		/// Holds the wait-close time. Its Minimum and Maximum are never set, so it keeps the
		/// NumericUpDown defaults of 0 to 100.
		/// </summary>
		private NumericUpDown txtValue;

		private GroupBox gbComConfig;

		private TextBox txtIP;

		private TextBox txtIPPort;

		private Label lblSeparator;

		private GroupBox groupBox1;

		private RadioButton rbCOM;

		private RadioButton rbTCP;

		/// <summary>
		/// InitializeComponent never assigns this, so Dispose skips it while it stays null.
		/// </summary>
		private IContainer components = null;

		public ComPortSetting()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Writes Root/SerialPort, Root/InternetProtocol and Root/Choice beside the exe, where
		/// Program.LoadComPara reads them. Every combo box but the port's must have a selection,
		/// because SelectedValue is dereferenced directly; the port name is the one just set.
		/// </summary>
		private void SaveToXML()
		{
			string fileName = Application.StartupPath + "\\ComPortDefaultValue.config";
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			System.Xml.XmlDeclaration declaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-16", string.Empty);
			xmlDocument.AppendChild(declaration);
			System.Xml.XmlElement rootElement = xmlDocument.CreateElement("Root");
			System.Xml.XmlElement serialPortElement = xmlDocument.CreateElement("SerialPort");
			System.Xml.XmlElement portNameElement = xmlDocument.CreateElement("PortName");
			System.Xml.XmlText portNameText = xmlDocument.CreateTextNode(ComPortConfig.ComPortName);
			portNameElement.AppendChild(portNameText);
			serialPortElement.AppendChild(portNameElement);
			System.Xml.XmlElement baudRateElement = xmlDocument.CreateElement("BaudRate");
			System.Xml.XmlText baudRateText = xmlDocument.CreateTextNode(this.comboBox_BaudRate.SelectedValue.ToString());
			baudRateElement.AppendChild(baudRateText);
			serialPortElement.AppendChild(baudRateElement);
			System.Xml.XmlElement stopBitsElement = xmlDocument.CreateElement("StopBits");
			System.Xml.XmlText stopBitsText = xmlDocument.CreateTextNode(this.comboBox_StopBit.SelectedValue.ToString());
			stopBitsElement.AppendChild(stopBitsText);
			serialPortElement.AppendChild(stopBitsElement);
			System.Xml.XmlElement dataBitsElement = xmlDocument.CreateElement("DataBits");
			System.Xml.XmlText dataBitsText = xmlDocument.CreateTextNode(this.comboBox_DataBit.SelectedValue.ToString());
			dataBitsElement.AppendChild(dataBitsText);
			serialPortElement.AppendChild(dataBitsElement);
			System.Xml.XmlElement parityElement = xmlDocument.CreateElement("Parity");
			System.Xml.XmlText parityText = xmlDocument.CreateTextNode(this.comboBox_Parity.SelectedValue.ToString());
			parityElement.AppendChild(parityText);
			serialPortElement.AppendChild(parityElement);
			System.Xml.XmlElement waitCloseTimeElement = xmlDocument.CreateElement("WaitCloseTime");
			System.Xml.XmlText waitCloseTimeText = xmlDocument.CreateTextNode(this.txtValue.Value.ToString());
			waitCloseTimeElement.AppendChild(waitCloseTimeText);
			serialPortElement.AppendChild(waitCloseTimeElement);
			rootElement.AppendChild(serialPortElement);
			System.Xml.XmlElement protocolElement = xmlDocument.CreateElement("InternetProtocol");
			System.Xml.XmlElement ipAddressElement = xmlDocument.CreateElement("IPAddress");
			System.Xml.XmlText ipAddressText = xmlDocument.CreateTextNode(this.txtIP.Text);
			ipAddressElement.AppendChild(ipAddressText);
			protocolElement.AppendChild(ipAddressElement);
			System.Xml.XmlElement ipPortElement = xmlDocument.CreateElement("IPPort");
			System.Xml.XmlText ipPortText = xmlDocument.CreateTextNode(this.txtIPPort.Text);
			ipPortElement.AppendChild(ipPortText);
			protocolElement.AppendChild(ipPortElement);
			rootElement.AppendChild(protocolElement);
			// Starts at "1" so that if neither radio button is checked the file records the serial
			// choice. The codes "1" for serial and "2" for TCP are the same ones
			// ComPortConfig.Choice uses.
			string choice = "1";
			//选择TCP/COM
			if (this.rbCOM.Checked)
				choice = "1";
			else if (this.rbTCP.Checked)
				choice = "2";

			System.Xml.XmlElement choiceElement = xmlDocument.CreateElement("Choice");
			System.Xml.XmlText choiceText = xmlDocument.CreateTextNode(choice);
			choiceElement.AppendChild(choiceText);
			rootElement.AppendChild(choiceElement);
			xmlDocument.AppendChild(rootElement);
			// Replaces the whole file each time, and both the serial and the TCP section are
			// always written, whichever mode is chosen.
			xmlDocument.Save(fileName);
		}

		/// <summary>
		/// For each combo the DataSource is set before ValueMember, so SelectedValue afterwards
		/// returns the text in the Value column.
		/// </summary>
		private void BindComboBox()
		{
			this.comboBox_BaudRate.DataSource = this.CreateDataTable(SerialPortParameter.BaudRate);
			this.comboBox_BaudRate.ValueMember = "Value";
			this.comboBox_BaudRate.DisplayMember = "Text";
			this.comboBox_SerialPort.DataSource = this.CreateDataTable(SerialPortParameter.SerialPortName);
			this.comboBox_SerialPort.ValueMember = "Value";
			this.comboBox_SerialPort.DisplayMember = "Text";
			this.comboBox_DataBit.DataSource = this.CreateDataTable(SerialPortParameter.DataBit);
			this.comboBox_DataBit.ValueMember = "Value";
			this.comboBox_DataBit.DisplayMember = "Text";
			this.comboBox_Parity.DataSource = this.CreateDataTable(SerialPortParameter.Parity);
			this.comboBox_Parity.ValueMember = "Value";
			this.comboBox_Parity.DisplayMember = "Text";
			this.comboBox_StopBit.DataSource = this.CreateDataTable(SerialPortParameter.StopBit);
			this.comboBox_StopBit.ValueMember = "Value";
			this.comboBox_StopBit.DisplayMember = "Text";
		}

		/// <summary>
		/// Columns added without a type are string columns, so the ints assigned below are stored
		/// as text, e.g. 1 is stored as "1". A request for SerialPortName with no ports found
		/// returns a table with no rows.
		/// </summary>
		private System.Data.DataTable CreateDataTable(SerialPortParameter SPP)
		{
			System.Data.DataTable dataTable = new System.Data.DataTable();
			dataTable.Columns.Add("Text");
			dataTable.Columns.Add("Value");
			if (SPP == SerialPortParameter.SerialPortName)
			{
				// A null list adds no rows, so the port combo is empty and its SelectedValue is
				// null; btnSubmit_Click checks for that.
				string[] comList = ComPort.GetComList();
				if (comList != null)
				{
					for (int i = 0; i < comList.Length; i++)
					{
						System.Data.DataRow dataRow = dataTable.NewRow();
						dataRow["Text"] = comList[i];
						dataRow["Value"] = comList[i];
						dataTable.Rows.Add(dataRow);
					}
				}
			}
			// This starts a new if-chain, so a SerialPortName request matches none of its branches
			// and gets only the port rows added above.
			if (SPP == SerialPortParameter.BaudRate)
			{
				System.Data.DataRow baudRow = dataTable.NewRow();
				baudRow["Text"] = "600";
				baudRow["Value"] = "600";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "1200";
				baudRow["Value"] = "1200";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "2400";
				baudRow["Value"] = "2400";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "4800";
				baudRow["Value"] = "4800";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "9600";
				baudRow["Value"] = "9600";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "19200";
				baudRow["Value"] = "19200";
				dataTable.Rows.Add(baudRow);
				baudRow = dataTable.NewRow();
				baudRow["Text"] = "115200";
				baudRow["Value"] = "115200";
				dataTable.Rows.Add(baudRow);
			}
			else if (SPP == SerialPortParameter.StopBit)
			{
					// The codes follow the numbering of System.IO.Ports.StopBits (None 0, One 1,
					// Two 2, OnePointFive 3), because submit casts the parsed number to StopBits
					// and Load casts back with (int). For example, the "1.5位" row stores 3, which
					// becomes StopBits.OnePointFive.
					System.Data.DataRow stopBitRow = dataTable.NewRow();
					stopBitRow["Text"] = "1位";
					stopBitRow["Value"] = 1;
					dataTable.Rows.Add(stopBitRow);
					stopBitRow = dataTable.NewRow();
					stopBitRow["Text"] = "不使用停止位";
					stopBitRow["Value"] = 0;
					dataTable.Rows.Add(stopBitRow);
					stopBitRow = dataTable.NewRow();
					stopBitRow["Text"] = "2位";
					stopBitRow["Value"] = 2;
					dataTable.Rows.Add(stopBitRow);
					stopBitRow = dataTable.NewRow();
					stopBitRow["Text"] = "1.5位";
					stopBitRow["Value"] = 3;
					dataTable.Rows.Add(stopBitRow);
			}
			else if (SPP == SerialPortParameter.Parity)
			{
					// The codes follow the Parity enum (None 0, Odd 1, Even 2). The shown order of
					// even, odd, none differs from the numeric order, but the selection goes by
					// value, not by position.
					System.Data.DataRow parityRow = dataTable.NewRow();
					parityRow["Text"] = "偶校验";
					parityRow["Value"] = 2;
					dataTable.Rows.Add(parityRow);
					parityRow = dataTable.NewRow();
					parityRow["Text"] = "奇校验";
					parityRow["Value"] = 1;
					dataTable.Rows.Add(parityRow);
					parityRow = dataTable.NewRow();
					parityRow["Text"] = "无校验";
					parityRow["Value"] = 0;
					dataTable.Rows.Add(parityRow);
			}
			else if (SPP == SerialPortParameter.DataBit)
			{
				// Only 8 data bits is offered. Load selects it by converting CDataBits to a string,
				// because the Value column holds strings.
				System.Data.DataRow dataBitRow = dataTable.NewRow();
				dataBitRow["Text"] = "8";
				dataBitRow["Value"] = "8";
				dataTable.Rows.Add(dataBitRow);
			}
			return dataTable;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// No setting is copied or saved; a dialog opened with ShowDialog closes once
			// DialogResult is set.
			DialogResult = DialogResult.Cancel;
		}

		private void ComPortSetting_Load(object sender, EventArgs e)
		{
			this.BindComboBox();
			// The Value columns hold strings, so the values are selected as strings.
			this.comboBox_BaudRate.SelectedValue = ComPortConfig.BaudRate.ToString();
			// The enum is cast to its number first, e.g. StopBits.Two becomes 2 and then "2",
			// matching the Value column.
			this.comboBox_StopBit.SelectedValue = ((int)ComPortConfig.CStopBits).ToString();
			this.comboBox_Parity.SelectedValue = ((int)ComPortConfig.CParity).ToString();
			this.comboBox_SerialPort.SelectedValue = ComPortConfig.ComPortName;
			this.comboBox_DataBit.SelectedValue = ComPortConfig.CDataBits.ToString();
			this.chk_DTR.Checked = ComPortConfig.Dtr;
			this.chk_RTS.Checked = ComPortConfig.Rts;
			this.txtIP.Text = ComPortConfig.IP;
			this.txtIPPort.Text = ComPortConfig.IPPort.ToString();
			// 1 selects serial and 2 selects TCP; any other value falls back to serial, the same
			// as the designer default.
			if (ComPortConfig.Choice == 1) this.rbCOM.Checked = true;
			else if (ComPortConfig.Choice == 2) this.rbTCP.Checked = true;
			else this.rbCOM.Checked = true;

			// Assigning a value outside the 0 to 100 range makes NumericUpDown throw
			// ArgumentOutOfRangeException.
			this.txtValue.Value = ComPortConfig.WaitCloseTime;
		}

		private void btnSubmit_Click(object sender, EventArgs e)
		{
			string ipText = this.txtIP.Text.Trim();
			// The port is checked before any setting is taken.
			int ipPort;
			// Only text that is not an integer is rejected here; negative numbers or numbers above
			// 65535 pass. Returning here leaves ComPortConfig untouched.
			if (!int.TryParse(this.txtIPPort.Text, out ipPort))
			{
				MessageBox.Show("端口格式不对");
				return;
			}
			if (ipText.Split('.').Length == 4)
			{
				// The combos hold strings, so each value is parsed back into a number before it is
				// stored.
				ComPortConfig.CDataBits = int.Parse(this.comboBox_DataBit.SelectedValue.ToString());
				ComPortConfig.CParity = (Parity)int.Parse(this.comboBox_Parity.SelectedValue.ToString());
				// With no serial port listed, the current port name is kept.
				if (this.comboBox_SerialPort.SelectedValue != null) ComPortConfig.ComPortName = this.comboBox_SerialPort.SelectedValue.ToString();
				ComPortConfig.CStopBits = (StopBits)int.Parse(this.comboBox_StopBit.SelectedValue.ToString());
				ComPortConfig.BaudRate = int.Parse(this.comboBox_BaudRate.SelectedValue.ToString());
				ComPortConfig.Rts = this.chk_RTS.Checked;
				ComPortConfig.Dtr = this.chk_DTR.Checked;
				ComPortConfig.WaitCloseTime = (int)this.txtValue.Value;
				ComPortConfig.IP = this.txtIP.Text;
				ComPortConfig.IPPort = ipPort;
				//选取串口
				if (this.rbCOM.Checked) ComPortConfig.Choice = 1;
				else ComPortConfig.Choice = 2;

				// The form does not close until this handler returns, so SaveToXML still runs. It
				// must come after the assignments above, because it reads the port name from
				// ComPortConfig.
				DialogResult = DialogResult.OK;
				this.SaveToXML();
				return;
			}
			MessageBox.Show("IP地址格式不对");
		}

		/// <summary>
		/// Frees the designer container when there is one, then lets Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the serial controls go into gbComConfig and the IP fields into
		/// groupBox1. rbCOM and rbTCP are added straight to the form, which makes them one
		/// exclusive pair, and rbCOM starts checked. The wait-time value set here is replaced on
		/// Load. The Click and Load handlers are wired at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ComPortSetting));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBox_SerialPort = new System.Windows.Forms.ComboBox();
			this.comboBox_BaudRate = new System.Windows.Forms.ComboBox();
			this.comboBox_DataBit = new System.Windows.Forms.ComboBox();
			this.comboBox_StopBit = new System.Windows.Forms.ComboBox();
			this.comboBox_Parity = new System.Windows.Forms.ComboBox();
			this.chk_RTS = new System.Windows.Forms.CheckBox();
			this.chk_DTR = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSubmit = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.NumericUpDown();
			this.gbComConfig = new System.Windows.Forms.GroupBox();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.txtIPPort = new System.Windows.Forms.TextBox();
			this.lblSeparator = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbCOM = new System.Windows.Forms.RadioButton();
			this.rbTCP = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)this.txtValue).BeginInit();
			this.gbComConfig.SuspendLayout();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "串口:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(34, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "波特率:";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(34, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "数据位:";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 110);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "停止位:";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(34, 139);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "校验:";
			this.comboBox_SerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_SerialPort.FormattingEnabled = true;
			this.comboBox_SerialPort.Location = new System.Drawing.Point(108, 20);
			this.comboBox_SerialPort.Name = "comboBox_SerialPort";
			this.comboBox_SerialPort.Size = new System.Drawing.Size(121, 20);
			this.comboBox_SerialPort.TabIndex = 6;
			this.comboBox_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_BaudRate.FormattingEnabled = true;
			this.comboBox_BaudRate.Location = new System.Drawing.Point(108, 47);
			this.comboBox_BaudRate.Name = "comboBox_BaudRate";
			this.comboBox_BaudRate.Size = new System.Drawing.Size(121, 20);
			this.comboBox_BaudRate.TabIndex = 7;
			this.comboBox_DataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_DataBit.FormattingEnabled = true;
			this.comboBox_DataBit.Location = new System.Drawing.Point(108, 76);
			this.comboBox_DataBit.Name = "comboBox_DataBit";
			this.comboBox_DataBit.Size = new System.Drawing.Size(121, 20);
			this.comboBox_DataBit.TabIndex = 8;
			this.comboBox_StopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_StopBit.FormattingEnabled = true;
			this.comboBox_StopBit.Location = new System.Drawing.Point(108, 104);
			this.comboBox_StopBit.Name = "comboBox_StopBit";
			this.comboBox_StopBit.Size = new System.Drawing.Size(121, 20);
			this.comboBox_StopBit.TabIndex = 9;
			this.comboBox_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Parity.FormattingEnabled = true;
			this.comboBox_Parity.Location = new System.Drawing.Point(108, 133);
			this.comboBox_Parity.Name = "comboBox_Parity";
			this.comboBox_Parity.Size = new System.Drawing.Size(121, 20);
			this.comboBox_Parity.TabIndex = 10;
			this.chk_RTS.AutoSize = true;
			this.chk_RTS.Location = new System.Drawing.Point(36, 185);
			this.chk_RTS.Name = "chk_RTS";
			this.chk_RTS.Size = new System.Drawing.Size(66, 16);
			this.chk_RTS.TabIndex = 11;
			this.chk_RTS.Text = "RTS有效";
			this.chk_RTS.UseVisualStyleBackColor = true;
			this.chk_DTR.AutoSize = true;
			this.chk_DTR.Location = new System.Drawing.Point(154, 185);
			this.chk_DTR.Name = "chk_DTR";
			this.chk_DTR.Size = new System.Drawing.Size(66, 16);
			this.chk_DTR.TabIndex = 12;
			this.chk_DTR.Text = "DTS有效";
			this.chk_DTR.UseVisualStyleBackColor = true;
			this.btnCancel.Image = global::Win645_2007.Properties.Resources.cancel;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(160, 347);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnSubmit.Image = global::Win645_2007.Properties.Resources.Sure;
			this.btnSubmit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSubmit.Location = new System.Drawing.Point(42, 347);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(75, 23);
			this.btnSubmit.TabIndex = 0;
			this.btnSubmit.Text = "确定";
			this.btnSubmit.UseVisualStyleBackColor = true;
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(34, 166);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 14;
			this.label6.Text = "关闭时间";
			this.txtValue.Location = new System.Drawing.Point(108, 158);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(120, 21);
			this.txtValue.TabIndex = 15;
			NumericUpDown waitTimeBox = this.txtValue;
			int[] valueBits = new int[4];
			valueBits[0] = 2;
			waitTimeBox.Value = new decimal(valueBits);
			this.gbComConfig.Controls.Add(this.comboBox_SerialPort);
			this.gbComConfig.Controls.Add(this.txtValue);
			this.gbComConfig.Controls.Add(this.label1);
			this.gbComConfig.Controls.Add(this.label6);
			this.gbComConfig.Controls.Add(this.label2);
			this.gbComConfig.Controls.Add(this.label3);
			this.gbComConfig.Controls.Add(this.chk_DTR);
			this.gbComConfig.Controls.Add(this.label4);
			this.gbComConfig.Controls.Add(this.chk_RTS);
			this.gbComConfig.Controls.Add(this.label5);
			this.gbComConfig.Controls.Add(this.comboBox_Parity);
			this.gbComConfig.Controls.Add(this.comboBox_BaudRate);
			this.gbComConfig.Controls.Add(this.comboBox_StopBit);
			this.gbComConfig.Controls.Add(this.comboBox_DataBit);
			this.gbComConfig.Location = new System.Drawing.Point(12, 12);
			this.gbComConfig.Name = "gbComConfig";
			this.gbComConfig.Size = new System.Drawing.Size(268, 212);
			this.gbComConfig.TabIndex = 16;
			this.gbComConfig.TabStop = false;
			this.gbComConfig.Text = "串口配置";
			this.txtIP.Location = new System.Drawing.Point(5, 26);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(176, 21);
			this.txtIP.TabIndex = 17;
			this.txtIPPort.Location = new System.Drawing.Point(201, 26);
			this.txtIPPort.Name = "txtIPPort";
			this.txtIPPort.Size = new System.Drawing.Size(61, 21);
			this.txtIPPort.TabIndex = 18;
			this.lblSeparator.AutoSize = true;
			this.lblSeparator.Location = new System.Drawing.Point(182, 30);
			this.lblSeparator.Name = "lblSeparator";
			this.lblSeparator.Size = new System.Drawing.Size(17, 12);
			this.lblSeparator.TabIndex = 19;
			this.lblSeparator.Text = "：";
			this.groupBox1.Controls.Add(this.txtIP);
			this.groupBox1.Controls.Add(this.lblSeparator);
			this.groupBox1.Controls.Add(this.txtIPPort);
			this.groupBox1.Location = new System.Drawing.Point(12, 230);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(268, 62);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TCPIP设置";
			this.rbCOM.AutoSize = true;
			this.rbCOM.Checked = true;
			this.rbCOM.Location = new System.Drawing.Point(70, 308);
			this.rbCOM.Name = "rbCOM";
			this.rbCOM.Size = new System.Drawing.Size(47, 16);
			this.rbCOM.TabIndex = 21;
			this.rbCOM.TabStop = true;
			this.rbCOM.Text = "串口";
			this.rbCOM.UseVisualStyleBackColor = true;
			this.rbTCP.AutoSize = true;
			this.rbTCP.Location = new System.Drawing.Point(146, 308);
			this.rbTCP.Name = "rbTCP";
			this.rbTCP.Size = new System.Drawing.Size(41, 16);
			this.rbTCP.TabIndex = 21;
			this.rbTCP.Text = "TCP";
			this.rbTCP.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(292, 376);
			base.Controls.Add(this.rbTCP);
			base.Controls.Add(this.rbCOM);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.gbComConfig);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSubmit);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ComPortSetting";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "通信参数设置";
			base.Load += new System.EventHandler(this.ComPortSetting_Load);
			((System.ComponentModel.ISupportInitialize)this.txtValue).EndInit();
			this.gbComConfig.ResumeLayout(false);
			this.gbComConfig.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
