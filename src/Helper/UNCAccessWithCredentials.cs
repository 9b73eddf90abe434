/*
 * Connects a remote share under a given login, domain and password by passing a USE_INFO_2 record
 * to NetUseAdd, and removes the connection with NetUseDel on Dispose. The field connectedPath
 * links the two steps: it is set only after NetUseAdd succeeds and cleared once the connection is
 * deleted. Use it in the order connect, use the share, then Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace DICommon.Helper
{
    /// <summary>
    /// Connects a remote share with given credentials through the Windows network API (netapi32)
    /// and disconnects it on Dispose. Where that API is absent the connection fails.
    /// </summary>
    public class UNCAccessWithCredentials : IDisposable
    {
        /// <summary>
        /// Sequential Unicode layout, so the field order matches the native level-2 record
        /// NetUseAdd reads; reordering fields would corrupt the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct USE_INFO_2
        {
            public string ui2_local;
            public string ui2_remote;
            public string ui2_password;
            public uint ui2_status;
            public uint ui2_asg_type;
            public uint ui2_refcount;
            public uint ui2_usecount;
            public string ui2_username;
            public string ui2_domainname;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint NetUseAdd(string uncServerName, uint level, ref USE_INFO_2 buf, out uint parmError);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern uint NetUseDel(string uncServerName, string useName, uint forceCond);

        /// <summary>
        /// USE_LOTS_OF_FORCE: NetUseDel deletes the connection even while files on the share are
        /// open.
        /// </summary>
        private const uint UseLotsOfForce = 2;
        private string connectedPath;

        /// <summary>
        /// True when the share is connected with these credentials.
        /// </summary>
        public bool NetUseWithCredentials(string uncPath, string login, string domain, string password)
        {
            // ui2_local stays null, so the share is connected without a local drive letter.
            var useInfo = new USE_INFO_2
            {
                ui2_remote = uncPath,
                ui2_username = login,
                ui2_domainname = domain,
                ui2_password = password,
                ui2_usecount = 1
            };
            try
            {
                uint parmError;
                // NetUseAdd returns 0 on success; any other code returns false with connectedPath
                // unset, so Dispose then does nothing.
                if (NetUseAdd(null, 2, ref useInfo, out parmError) != 0)
                {
                    return false;
                }
                connectedPath = uncPath;
                return true;
            }
            catch (Exception ex)
            {
                // Reached when netapi32 or its entry point cannot be loaded, for example off
                // Windows.
                LogManager.Error("Network API unavailable to connect " + uncPath, typeof(UNCAccessWithCredentials), ex);
                return false;
            }
        }

        public void Dispose()
        {
            // Only a connection this instance made is deleted, and clearing the path makes a
            // second Dispose do nothing.
            if (connectedPath != null)
            {
                NetUseDel(null, connectedPath, UseLotsOfForce);
                connectedPath = null;
            }
        }
    }
}
