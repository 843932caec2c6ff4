// Stand-in for System.DirectoryServices (no directory server can be had here, and Mono's
// NativeObject is not implemented): binds when Username and Password match a line of stubs/accounts.
using System;
using System.IO;

namespace System.DirectoryServices
{
    public class DirectoryEntry : System.ComponentModel.Component
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public object NativeObject
        {
            get
            {
                string[] accounts = new StreamReader(GetType().Assembly.GetManifestResourceStream("accounts")).ReadToEnd().Split('\n');
                if (Array.IndexOf(accounts, Username + " " + Password) < 0)
                {
                    throw new UnauthorizedAccessException();
                }
                return this;
            }
        }
    }
}
