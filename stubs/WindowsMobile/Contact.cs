// The phone's stand-in for Windows Mobile's contacts: a caller's contact, as SystemState reads it from phone.txt.
using System.Drawing;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Image Picture { get; set; }
    }
}
