// The phone's stand-in for Windows Mobile's state store: the phone rings while phone.txt is in the working folder,
// and its lines Number=, FirstName=, LastName= and Picture= say who is calling.
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty { PhoneIncomingCall }

    public class ChangeEventArgs : EventArgs { }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class SystemState
    {
        private const string PhoneFile = "phone.txt";
        private static string contactText;
        private static Contact contact;
        private readonly Timer poll = new Timer();
        private string lastText;

        public event ChangeEventHandler Changed;

        /// <summary>
        /// The property argument is ignored here, unlike Windows Mobile's SystemState, which
        /// reports changes of the property it is given; this stub raises Changed whenever the text
        /// of phone.txt changes, checked every 250 ms on a Windows Forms timer, so only while a
        /// message loop runs.
        /// </summary>
        public SystemState(SystemProperty property)
        {
            lastText = ReadPhone();
            poll.Interval = 250;
            poll.Tick += new EventHandler(poll_Tick);
            poll.Enabled = true;
        }

        public static bool PhoneIncomingCall
        {
            get { return ReadPhone() != null; }
        }

        public static string PhoneIncomingCallerNumber
        {
            get { return Field(ReadPhone(), "Number"); }
        }

        public static Contact PhoneIncomingCallerContact
        {
            get
            {
                string text = ReadPhone();
                if (text != contactText)
                {
                    string first = Field(text, "FirstName");
                    string last = Field(text, "LastName");
                    string picture = Field(text, "Picture");
                    contactText = text;
                    contact = null;
                    if (first != null || last != null)
                    {
                        contact = new Contact();
                        contact.FirstName = first ?? "";
                        contact.LastName = last ?? "";
                        contact.Picture = picture == null ? null : Image.FromFile(picture);
                    }
                }
                return contact;
            }
        }

        private void poll_Tick(object sender, EventArgs e)
        {
            string text = ReadPhone();
            if (text == lastText)
                return;
            lastText = text;
            if (Changed != null)
                Changed(this, new ChangeEventArgs());
        }

        private static string ReadPhone()
        {
            try
            {
                return File.ReadAllText(PhoneFile);
            }
            catch (IOException)
            {
                return null;
            }
        }

        private static string Field(string text, string name)
        {
            if (text == null)
                return null;
            foreach (string line in text.Split('\n'))
            {
                if (line.StartsWith(name + "="))
                    return line.Substring(name.Length + 1).Trim();
            }
            return null;
        }
    }
}
