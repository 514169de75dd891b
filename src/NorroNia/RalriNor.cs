/*
 * A form that opens a USB device by hexadecimal vendor and product ID, shows data arriving on read
 * endpoints and sends data out through write endpoints. All handlers share the single USB object,
 * which is opened by the open button and closed by the close button or by closing the form. Two
 * designer timers drive the rest: a 1 ms timer drains received packages into the text box,
 * optionally as hex and into a file, and a 1000 ms timer refreshes the connection label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO;


using UsbFunctionLibrary;

namespace NorroNia
{
    public partial class RalriNor : Form
    {
        /// <summary>
        /// The one device handle that every handler below works through.
        /// </summary>
        UsbFunctions USB = new UsbFunctions();
        public RalriNor()
        {
            InitializeComponent();
        }

        private void OpenDevice_Click(object sender, EventArgs e)
        {
            // Parses the text as hex, so the default "1F55" becomes 8021; non-hex, empty or too
            // long text is refused with a message.
            Int16 vID, pID;
            try
            {
                vID = Convert.ToInt16(txtVendorID.Text, 16);
                pID = Convert.ToInt16(txtProductID.Text, 16);
            }
            catch (Exception)
            {
                MessageBox.Show("Vendor ID and Product ID must be hex numbers of up to four digits.", "Wrong ID");
                return;
            }
            // On failure the device stays open for autoconnect unless the user answers No, in
            // which case it is closed again.
            if (!USB.OpenUsbDevice(vID, pID, 10000000))
            {
                if (MessageBox.Show("USB Device was not found. Should it be left opened for autoconnect?", "USB Device not found", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    USB.CloseUsbDevice();
                }
            }
        }
        private void CloseDevice_Click(object sender, EventArgs e)
        {
            USB.CloseUsbDevice();
        }
        private void TimerReceivingData_Tick(object sender, EventArgs e)
        {
            // Each tick polls read endpoints 1 through 5; endpoints with nothing received are
            // skipped.
            for (int i = 1; i < 6; i++)
            {
                if (USB.GetReadEndpoint(i).BytesReceived > 0)
                {
                    string received="";
                    // The count is taken before GetReadPackage, so the header reports the size of
                    // the package being taken.
                    int size = USB.GetReadEndpoint(i).BytesReceived;
                    byte[] data = USB.GetReadEndpoint(i).GetReadPackage();

                    txtReceived.AppendText("# RECEIVING NEW DATA (EP:" + i +", Size: " + size  + ") #\r\n");
                    if(receiveByte.Checked)
                    {
                        foreach(byte value in data)
                        {
                            // Each byte becomes two uppercase hex digits and a space, so bytes 10
                            // and 255 give "0A FF ".
                            received += string.Format("{0:X2}", value) + " ";
                        }
                    }
                    else
                    {
                        // ASCII decoding turns bytes above 127 into '?'.
                        received+= System.Text.Encoding.ASCII.GetString(data);
                    }
                    if(writeFile.Checked)
                    {
                        // File.Create overwrites the file each time, so it holds only the latest
                        // package, not everything received.
                        System.IO.FileStream rcvFile = System.IO.File.Create(@"C:\usbrec.bin");
                        System.IO.BinaryWriter rcvBin = new System.IO.BinaryWriter(rcvFile);
                        rcvBin.Write(data);
                        rcvBin.Close();
                        rcvFile.Close();
                    }
                    txtReceived.AppendText(received+"\r\n");
                       
                }
            }
        }
        private void SendData_Click(object sender, EventArgs e)
        {
            Int32 endpoint;
            // The TryParse result is not checked; text that is not a number leaves endpoint at 0.
            Int32.TryParse(txtEndpointNo.Text, out endpoint);
            Int32 bytessend = 0;
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();  //ASCII Encoding for data transfer
            // Characters outside ASCII are sent as '?'.
            byte[] dataSend = enc.GetBytes(txtSend.Text);                       //Formating data transfered to byte array
            USB.GetWriteEndpoint(endpoint).Write(dataSend, 5000, out bytessend, 100);

            // The box is cleared once Write returns, whatever it reported.
            txtSend.Clear();
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtReceived.Clear();
        }
        private void ConnectionTimer_Tick(object sender, EventArgs e)
        {
            // Called once a second, so the label can lag a change of state by up to a second.
            if(USB.IsOpen())
            {
                connectStatus.Text = "Connected";
            }
            else
            {
                connectStatus.Text = "Disconnected";
            }

        }
        private void NorroNia_FormClosing(object sender, FormClosingEventArgs e)
        {
            USB.CloseUsbDevice();
        }
        private void SendTest_Click(object sender, EventArgs e)                  //TEST send function
        {
            Int32 bytessend = 0;
            byte[] data = new byte[3000];
            data[0] = 57;
            for (int i = 1; i < data.Length; i++)
            {
                // Fills digits cycling with the index, so i = 1 gives '1', i = 10 gives '0' and i
                // = 2999 gives '9'.
                data[i] = (byte)('0' + i % 10);

            }
            USB.GetWriteEndpoint(1).Write(data, 3000, out bytessend);

        }

        private void SendFile_Click(object sender, EventArgs e)
        {
            
            Int32 bytessend = 0;
            byte[] dataSend = new byte[1999998];

            if (!File.Exists(@"C:\play.bin"))
            {
                MessageBox.Show(@"C:\play.bin was not found.", "SendFile");
                return;
            }
            FileStream playFile = new System.IO.FileStream(@"C:\play.bin", System.IO.FileMode.Open);
            System.IO.BinaryReader playBin = new System.IO.BinaryReader(playFile);
            // Only the bytes read are sent; a file longer than the buffer is cut at the buffer size.
            Array.Resize(ref dataSend, playBin.Read(dataSend,0,dataSend.Length));
            playBin.Close();
            playFile.Close();

            // Always writes to endpoint 1, whatever the endpoint box says.
            USB.GetWriteEndpoint(1).Write(dataSend, 30000, out bytessend);
        }
    }
}
