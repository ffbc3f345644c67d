using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using Xunit;

namespace CallCapturer.Tests
{
    // One CallCapt for all the tests, as the program has: the stand-in phone's timer lives as long as its SystemState.
    public class CallCaptTests
    {
        private static readonly CallCapt Form;
        /// <summary>
        /// Counts Changed events from the form's own SystemState; Phone compares it before and
        /// after writing to know the change was delivered.
        /// </summary>
        private static int changes;

        static CallCaptTests()
        {
            // Removing phone.txt before the form exists makes its SystemState start with no text,
            // so the first Ring counts as a change; File.Delete does not throw when the file is
            // absent.
            File.Delete("phone.txt");
            Form = new CallCapt();
            Form.Show();
            Get<SystemState>("_newPhoneCall").Changed += delegate { changes++; };
        }

        private static T Get<T>(string field)
        {
            // Reads a private instance field of CallCapt; a wrong name makes GetField return null
            // and this line throw, and a wrong T throws InvalidCastException.
            return (T)typeof(CallCapt).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        private static void Raise(string box, string method, EventArgs args)
        {
            // Calls Control's protected handler, such as OnClick or OnMouseDown, directly on the
            // named PictureBox in place of a real tap.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<PictureBox>(box), new object[] { args });
        }

        // Writes phone.txt (null deletes it) and pumps until the phone's change has reached the window.
        private static void Phone(string text)
        {
            int before = changes;
            if (text == null)
                File.Delete("phone.txt");
            else
                File.WriteAllText("phone.txt", text);
            // At most 500 passes of 10 ms, about five seconds; DoEvents is what lets the 250 ms
            // timer tick on this thread. Writing the text already in the file, or deleting a file
            // that is not there, raises no change and fails the assert.
            for (int i = 0; i < 500 && changes == before; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.NotEqual(before, changes);
        }

        private static void Ring(string number, string contact)
        {
            // The number line comes first and the contact lines follow, each ended by a newline
            // because the stub splits on '\n'; an empty contact gives a caller with no contact.
            Phone("Number=" + number + "\n" + contact);
        }

        [Fact]
        public void Start_ShowsButtonPictures()
        {
            Assert.NotNull(Get<PictureBox>("accept").Image);
            Assert.Same(Get<Bitmap>("Accept"), Get<PictureBox>("accept").Image);
            Assert.NotNull(Get<PictureBox>("reject").Image);
            Assert.Same(Get<Bitmap>("Reject"), Get<PictureBox>("reject").Image);
        }

        [Fact]
        public void ContactRings_ShowsCallerTopMost()
        {
            // Hiding the window and clearing TopMost first means the assertions prove that the
            // ring itself brought the window up.
            Form.Hide();
            Form.TopMost = false;
            // accept.png must exist in the working folder, since the stub loads Picture with
            // Image.FromFile.
            Ring("0611111111", "FirstName=Ada\nLastName=Lovelace\nPicture=accept.png\n");
            Assert.True(Form.Visible && Form.TopMost && Get<System.Windows.Forms.Timer>("timer1").Enabled);
            Assert.Equal("Ada Lovelace", Get<string>("CallerName"));
            Assert.Equal("0611111111", Get<string>("Number"));
            Assert.NotNull(Get<PictureBox>("CallerImage").Image);
        }

        [Fact]
        public void CallEnds_HidesWindow()
        {
            Ring("0622222222", "");
            Phone(null);
            Assert.False(Form.Visible);
        }

        [Theory]
        [InlineData("accept", 114)]
        [InlineData("reject", 115)]
        public void Button_PressesKeyForContactOrUnknownCallerAndHides(string box, int key)
        {
            // The number, for example 063114, varies with the key, so every case changes
            // phone.txt; keys.txt is deleted after the ring so it holds only what the click
            // writes.
            Ring("063" + key, "FirstName=Ada\n");
            File.Delete("keys.txt");
            Raise(box, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { key + " 0 0 0", key + " 0 2 0" }, File.ReadAllLines("keys.txt"));
            Assert.False(Form.Visible || Get<System.Windows.Forms.Timer>("timer1").Enabled);

            Ring("064" + key, "");
            File.Delete("keys.txt");
            Raise(box, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { key + " 0 0 0", key + " 0 2 0" }, File.ReadAllLines("keys.txt"));
            Assert.False(Form.Visible);
        }

        [Theory]
        [InlineData("accept", "AcceptP", "Accept")]
        [InlineData("reject", "RejectP", "Reject")]
        public void PressingButton_ShowsPressedPictureUntilReleased(string box, string pressed, string normal)
        {
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            Raise(box, "OnMouseDown", mouse);
            Assert.Same(Get<Bitmap>(pressed), Get<PictureBox>(box).Image);
            Raise(box, "OnMouseUp", mouse);
            Assert.Same(Get<Bitmap>(normal), Get<PictureBox>(box).Image);
        }

        [Fact]
        public void ContactRings_DrawsNameOnCallerImage()
        {
            Ring("0655555555", "FirstName=Ada\nLastName=Lovelace\n");
            PictureBox image = Get<PictureBox>("CallerImage");
            using (Bitmap shot = new Bitmap(image.Width, image.Height))
            {
                image.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                bool white = false;
                // Rows 10 to 30 are scanned for any pixel brighter than 0.9, which is taken as the
                // drawn name.
                for (int y = 10; y <= 30; y++)
                    for (int x = 0; x < shot.Width; x++)
                        white |= shot.GetPixel(x, y).GetBrightness() > 0.9f;
                Assert.True(white);
            }
        }

        [Fact]
        public void UnknownCallerAfterContact_ShowsOnlyNumber()
        {
            Ring("0666666666", "FirstName=Ada\nPicture=accept.png\n");
            // Ending the call between the two rings checks that the earlier contact's name and
            // picture are cleared rather than kept for the unknown caller.
            Phone(null);
            Ring("0677777777", "");
            Assert.True(string.IsNullOrEmpty(Get<string>("CallerName")));
            Assert.Null(Get<PictureBox>("CallerImage").Image);
            Assert.Equal("0677777777", Get<string>("Number"));
        }
    }
}
