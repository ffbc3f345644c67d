/*
 * Starts the program by running the call screen form.
 */
using System;
using System.Windows.Forms;

namespace CallCapturer
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new CallCapt());
        }
    }
}
