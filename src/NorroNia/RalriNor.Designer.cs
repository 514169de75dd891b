namespace NorroNia
{
    partial class RalriNor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OpenDevice = new System.Windows.Forms.Button();
            this.CloseDevice = new System.Windows.Forms.Button();
            this.txtVendorID = new System.Windows.Forms.TextBox();
            this.txtProductID = new System.Windows.Forms.TextBox();
            this.labelVendorID = new System.Windows.Forms.Label();
            this.labelProductID = new System.Windows.Forms.Label();
            this.txtReceived = new System.Windows.Forms.TextBox();
            this.labelReceived = new System.Windows.Forms.Label();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.labelSendData = new System.Windows.Forms.Label();
            this.TimerReceivingData = new System.Windows.Forms.Timer(this.components);
            this.txtEndpointNo = new System.Windows.Forms.TextBox();
            this.labelEndpointNo = new System.Windows.Forms.Label();
            this.SendData = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.connectStatus = new System.Windows.Forms.Label();
            this.ConnectionTimer = new System.Windows.Forms.Timer(this.components);
            this.receiveByte = new System.Windows.Forms.CheckBox();
            this.writeFile = new System.Windows.Forms.CheckBox();
            this.SendFile = new System.Windows.Forms.Button();
            this.SendTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OpenDevice
            // 
            this.OpenDevice.Location = new System.Drawing.Point(7, 110);
            this.OpenDevice.Name = "OpenDevice";
            this.OpenDevice.Size = new System.Drawing.Size(98, 23);
            this.OpenDevice.TabIndex = 0;
            this.OpenDevice.Text = "OpenUsbDevice";
            this.OpenDevice.UseVisualStyleBackColor = true;
            this.OpenDevice.Click += new System.EventHandler(this.OpenDevice_Click);
            // 
            // CloseDevice
            // 
            this.CloseDevice.Location = new System.Drawing.Point(7, 139);
            this.CloseDevice.Name = "CloseDevice";
            this.CloseDevice.Size = new System.Drawing.Size(98, 23);
            this.CloseDevice.TabIndex = 0;
            this.CloseDevice.Text = "CloseUsbDevice";
            this.CloseDevice.UseVisualStyleBackColor = true;
            this.CloseDevice.Click += new System.EventHandler(this.CloseDevice_Click);
            // 
            // txtVendorID
            // 
            this.txtVendorID.Location = new System.Drawing.Point(7, 25);
            this.txtVendorID.Name = "txtVendorID";
            this.txtVendorID.Size = new System.Drawing.Size(98, 20);
            this.txtVendorID.TabIndex = 1;
            this.txtVendorID.Text = "1F55";
            // 
            // txtProductID
            // 
            this.txtProductID.Location = new System.Drawing.Point(7, 64);
            this.txtProductID.Name = "txtProductID";
            this.txtProductID.Size = new System.Drawing.Size(98, 20);
            this.txtProductID.TabIndex = 1;
            this.txtProductID.Text = "000F";
            // 
            // labelVendorID
            // 
            this.labelVendorID.AutoSize = true;
            this.labelVendorID.Location = new System.Drawing.Point(4, 9);
            this.labelVendorID.Name = "labelVendorID";
            this.labelVendorID.Size = new System.Drawing.Size(58, 13);
            this.labelVendorID.TabIndex = 2;
            this.labelVendorID.Text = "Vendor ID:";
            // 
            // labelProductID
            // 
            this.labelProductID.AutoSize = true;
            this.labelProductID.Location = new System.Drawing.Point(4, 48);
            this.labelProductID.Name = "labelProductID";
            this.labelProductID.Size = new System.Drawing.Size(61, 13);
            this.labelProductID.TabIndex = 2;
            this.labelProductID.Text = "Product ID:";
            // 
            // txtReceived
            // 
            this.txtReceived.Location = new System.Drawing.Point(116, 25);
            this.txtReceived.Multiline = true;
            this.txtReceived.Name = "txtReceived";
            this.txtReceived.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReceived.Size = new System.Drawing.Size(285, 226);
            this.txtReceived.TabIndex = 3;
            // 
            // labelReceived
            // 
            this.labelReceived.AutoSize = true;
            this.labelReceived.Location = new System.Drawing.Point(113, 9);
            this.labelReceived.Name = "labelReceived";
            this.labelReceived.Size = new System.Drawing.Size(82, 13);
            this.labelReceived.TabIndex = 4;
            this.labelReceived.Text = "Received Data:";
            // 
            // txtSend
            // 
            this.txtSend.Location = new System.Drawing.Point(407, 25);
            this.txtSend.Multiline = true;
            this.txtSend.Name = "txtSend";
            this.txtSend.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSend.Size = new System.Drawing.Size(261, 226);
            this.txtSend.TabIndex = 3;
            // 
            // labelSendData
            // 
            this.labelSendData.AutoSize = true;
            this.labelSendData.Location = new System.Drawing.Point(404, 9);
            this.labelSendData.Name = "labelSendData";
            this.labelSendData.Size = new System.Drawing.Size(61, 13);
            this.labelSendData.TabIndex = 4;
            this.labelSendData.Text = "Send Data:";
            // 
            // TimerReceivingData
            // 
            this.TimerReceivingData.Enabled = true;
            this.TimerReceivingData.Interval = 1;
            this.TimerReceivingData.Tick += new System.EventHandler(this.TimerReceivingData_Tick);
            // 
            // txtEndpointNo
            // 
            this.txtEndpointNo.Location = new System.Drawing.Point(502, 257);
            this.txtEndpointNo.Name = "txtEndpointNo";
            this.txtEndpointNo.Size = new System.Drawing.Size(42, 20);
            this.txtEndpointNo.TabIndex = 5;
            this.txtEndpointNo.Text = "1";
            // 
            // labelEndpointNo
            // 
            this.labelEndpointNo.AutoSize = true;
            this.labelEndpointNo.Location = new System.Drawing.Point(404, 260);
            this.labelEndpointNo.Name = "labelEndpointNo";
            this.labelEndpointNo.Size = new System.Drawing.Size(92, 13);
            this.labelEndpointNo.TabIndex = 6;
            this.labelEndpointNo.Text = "Endpoint Number:";
            // 
            // SendData
            // 
            this.SendData.Location = new System.Drawing.Point(558, 256);
            this.SendData.Name = "SendData";
            this.SendData.Size = new System.Drawing.Size(93, 21);
            this.SendData.TabIndex = 7;
            this.SendData.Text = "Send";
            this.SendData.UseVisualStyleBackColor = true;
            this.SendData.Click += new System.EventHandler(this.SendData_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(268, 257);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(93, 21);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // connectStatus
            // 
            this.connectStatus.AutoSize = true;
            this.connectStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectStatus.Location = new System.Drawing.Point(4, 174);
            this.connectStatus.Name = "connectStatus";
            this.connectStatus.Size = new System.Drawing.Size(103, 16);
            this.connectStatus.TabIndex = 8;
            this.connectStatus.Text = "Disconnected";
            this.connectStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ConnectionTimer
            // 
            this.ConnectionTimer.Enabled = true;
            this.ConnectionTimer.Interval = 1000;
            this.ConnectionTimer.Tick += new System.EventHandler(this.ConnectionTimer_Tick);
            // 
            // receiveByte
            // 
            this.receiveByte.AutoSize = true;
            this.receiveByte.Location = new System.Drawing.Point(116, 260);
            this.receiveByte.Name = "receiveByte";
            this.receiveByte.Size = new System.Drawing.Size(95, 17);
            this.receiveByte.TabIndex = 9;
            this.receiveByte.Text = "Receive Bytes";
            this.receiveByte.UseVisualStyleBackColor = true;
            // 
            // writeFile
            // 
            this.writeFile.AutoSize = true;
            this.writeFile.Location = new System.Drawing.Point(115, 283);
            this.writeFile.Name = "writeFile";
            this.writeFile.Size = new System.Drawing.Size(164, 17);
            this.writeFile.TabIndex = 10;
            this.writeFile.Text = "Write Into File (C:\\usbrec.bin)";
            this.writeFile.UseVisualStyleBackColor = true;
            // 
            // SendFile
            // 
            this.SendFile.Location = new System.Drawing.Point(558, 283);
            this.SendFile.Name = "SendFile";
            this.SendFile.Size = new System.Drawing.Size(93, 23);
            this.SendFile.TabIndex = 12;
            this.SendFile.Text = "SendFile";
            this.SendFile.UseVisualStyleBackColor = true;
            this.SendFile.Click += new System.EventHandler(this.SendFile_Click);
            // 
            // SendTest
            // 
            this.SendTest.Location = new System.Drawing.Point(459, 283);
            this.SendTest.Name = "SendTest";
            this.SendTest.Size = new System.Drawing.Size(93, 23);
            this.SendTest.TabIndex = 11;
            this.SendTest.Text = "Test";
            this.SendTest.UseVisualStyleBackColor = true;
            this.SendTest.Click += new System.EventHandler(this.SendTest_Click);
            // 
            // RalriNor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 309);
            this.Controls.Add(this.SendTest);
            this.Controls.Add(this.SendFile);
            this.Controls.Add(this.writeFile);
            this.Controls.Add(this.receiveByte);
            this.Controls.Add(this.connectStatus);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.SendData);
            this.Controls.Add(this.labelEndpointNo);
            this.Controls.Add(this.txtEndpointNo);
            this.Controls.Add(this.labelSendData);
            this.Controls.Add(this.labelReceived);
            this.Controls.Add(this.txtSend);
            this.Controls.Add(this.txtReceived);
            this.Controls.Add(this.labelProductID);
            this.Controls.Add(this.labelVendorID);
            this.Controls.Add(this.txtProductID);
            this.Controls.Add(this.txtVendorID);
            this.Controls.Add(this.CloseDevice);
            this.Controls.Add(this.OpenDevice);
            this.Name = "RalriNor";
            this.Text = "RalriNor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NorroNia_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button OpenDevice;
        private System.Windows.Forms.Button CloseDevice;
        private System.Windows.Forms.TextBox txtVendorID;
        private System.Windows.Forms.TextBox txtProductID;
        private System.Windows.Forms.Label labelVendorID;
        private System.Windows.Forms.Label labelProductID;
        private System.Windows.Forms.TextBox txtReceived;
        private System.Windows.Forms.Label labelReceived;
        private System.Windows.Forms.TextBox txtSend;
        private System.Windows.Forms.Label labelSendData;
        private System.Windows.Forms.Timer TimerReceivingData;
        private System.Windows.Forms.TextBox txtEndpointNo;
        private System.Windows.Forms.Label labelEndpointNo;
        private System.Windows.Forms.Button SendData;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label connectStatus;
        private System.Windows.Forms.Timer ConnectionTimer;
        private System.Windows.Forms.CheckBox receiveByte;
        private System.Windows.Forms.CheckBox writeFile;
        private System.Windows.Forms.Button SendFile;
        private System.Windows.Forms.Button SendTest;
    }
}
