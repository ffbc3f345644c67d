/*
 * Shows a full-screen caller display whenever the phone starts ringing. Form1_Load loads the
 * button images from the program folder, subscribes to the incoming-call state and prepares the
 * text layout, so it runs before any call handling. Each change of the call state shows or hides
 * the form. While the form is shown, a timer refreshes the caller details and keeps the form on
 * top. The accept and reject taps inject key presses and then hide the form, and the caller's name
 * and number are painted over the picture.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsMobile.PocketOutlook;
using System.Reflection;
using System.Drawing.Drawing2D;

namespace CallCapturer
{
    public partial class CallCapt : Form
    {
        #region Global Variables

        /// <summary>
        /// Injects a key event as if a hardware key were used; a dwFlags value of 0 presses the key
        /// and 2 releases it.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        private Timer timer1;
        /// <summary>
        /// The Changed event of this state, hooked in Form1_Load, drives showing and hiding the
        /// form.
        /// </summary>
        private SystemState _newPhoneCall = new SystemState(SystemProperty.PhoneIncomingCall);
        /// <summary>
        /// Program folder with a trailing separator, so image file names can be appended directly.
        /// </summary>
        private string appath;
        private string Number;
        private string CallerName;
        private string Contact;
        private Image ContactPicture;
        private PictureBox accept;
        private PictureBox reject;
        private PictureBox CallerImage;

        /// <summary>
        /// Normal and pressed image pairs; MouseDown and MouseUp swap each button between its pair.
        /// </summary>
        private Bitmap Accept;
        private Bitmap AcceptP;
        private Bitmap Reject;
        private Bitmap RejectP;

        /// <summary>
        /// Text rows for the name and the number, fixed once at load from the form's width.
        /// </summary>
        private RectangleF drawRectName;
        private RectangleF drawRectNumber;
        private Brush drawBrush;
        private StringFormat drawFormat;

        #endregion

        #region Initialisation

        public CallCapt()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            #region Button stuff
            appath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

            Accept = new Bitmap(appath + "accept.png");
            AcceptP = new Bitmap(appath + "acceptP.png");
            Reject = new Bitmap(appath + "Reject.png");
            RejectP = new Bitmap(appath + "RejectP.png");

            accept.Image = Accept;
            reject.Image = Reject;

            #endregion

            _newPhoneCall.Changed += new ChangeEventHandler(_newPhoneCall_Changed);

            drawBrush = new SolidBrush(Color.White);
            // Each row leaves a 10-pixel margin on both sides; a width of 240 gives x 10 to 230,
            // with the name at y 10–30 and the number at y 30–50.
            drawRectName = new RectangleF(10, 10, Width - 20, 20);
            drawRectNumber = new RectangleF(10, 30, Width - 20, 20);
            drawFormat = new StringFormat(); 
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
        }

        #endregion

        #region Incoming Call
        /// <summary>
        /// While a call rings, this loads the caller, brings the form to the front and starts the
        /// refresh timer; otherwise it hides the form. Either way the picture repaints so the drawn
        /// text matches.
        /// </summary>
        private void _newPhoneCall_Changed(object sender, ChangeEventArgs args)
        {
            if (SystemState.PhoneIncomingCall)
            {
                updateCID();
                Visible = true;
                TopMost = true;
                timer1.Enabled = true;
            }
            else
            {
                Hide();
            }
            CallerImage.Invalidate();
        }

        private void updateCID()
        {
            // With no matching contact, the name and picture are cleared so an earlier caller's
            // details do not linger; the number is read in both cases.
            if (SystemState.PhoneIncomingCallerContact != null)
            {
                // An empty part still leaves the space, so first name "Ann" alone gives "Ann ".
                CallerName = SystemState.PhoneIncomingCallerContact.FirstName + " " + SystemState.PhoneIncomingCallerContact.LastName;
                ContactPicture = SystemState.PhoneIncomingCallerContact.Picture;
                CallerImage.Image = ContactPicture;
            }
            else
            {
                CallerName = "";
                ContactPicture = null;
                CallerImage.Image = null;
            }
            Number = SystemState.PhoneIncomingCallerNumber;
            CallerImage.Invalidate();
        }
        #endregion

        #region Buttons

        #region Accept

        private void accept_Click(object sender, EventArgs e)
        {
            // If ringing has already stopped, no key is sent and the form is only hidden.
            if (SystemState.PhoneIncomingCall)
            {
                // A press followed by a release of F3, the key the phone uses to answer.
                keybd_event((byte)Keys.F3, 0, 0, 0);
                keybd_event((byte)Keys.F3, 0, 2, 0);
                topMostFalse();
            }
            else
            {
                topMostFalse();
            }
                
        }
        #endregion

        #region Reject

        private void reject_Click(object sender, EventArgs e)
        {
            if (SystemState.PhoneIncomingCall)
            {
                // A press followed by a release of F4, the key the phone uses to end the call.
                keybd_event((byte)Keys.F4, 0, 0, 0);
                keybd_event((byte)Keys.F4, 0, 2, 0);
                topMostFalse();
            }
            else
            {
                topMostFalse();
            }
        }
        #endregion

        #endregion

        #region forms

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) { }

            if (e.KeyCode == Keys.Down) { }

            if (e.KeyCode == Keys.Left) { }

            if (e.KeyCode == Keys.Right) { }

            if (e.KeyCode == Keys.Return) { }

        }
        #endregion

        #region Show Form

        /// <summary>
        /// Undoes what the call handler set up (the timer, topmost and visibility), shared by both
        /// buttons.
        /// </summary>
        void topMostFalse()
        {
            timer1.Enabled = false;
            this.TopMost = false;

            this.Hide();
        }

        /// <summary>
        /// Each tick re-reads the caller details and puts the form back on top, so windows opened
        /// after it do not cover it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            updateCID();
            this.TopMost = true;

        }

        private void accept_MouseDown(object sender, MouseEventArgs e)
        {
            accept.Image = AcceptP;
        }

        private void accept_MouseUp(object sender, MouseEventArgs e)
        {
            accept.Image = Accept;
        }

        private void reject_MouseDown(object sender, MouseEventArgs e)
        {
            reject.Image = RejectP;
        }

        private void reject_MouseUp(object sender, MouseEventArgs e)
        {
            reject.Image = Reject;
        }

        /// <summary>
        /// Hooked to the Paint event of CallerImage, which fills the form, so the text is drawn
        /// over the picture.
        /// </summary>
        private void CallCapt_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawString(CallerName, new Font("Tahoma", 14, FontStyle.Bold), drawBrush, drawRectName, drawFormat);
            e.Graphics.DrawString(Number, new Font("Tahoma", 12, FontStyle.Regular), drawBrush, drawRectNumber, drawFormat);           
        }

        #endregion


    }



}
