using System.Security.Principal;

namespace ibm.pos.serviceobjects
{
    public class SID
    {
        /// <summary>
        /// The local name of the well-known Everyone group (S-1-1-0), for the IPC channel's
        /// authorizedGroup.
        /// </summary>
        public static string getRegionalEveryoneFromSID()
        {
            return new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)).ToString();
        }
    }
}
