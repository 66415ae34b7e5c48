/*
 * Adds a named user right to a Windows account in the local security policy by calling the LSA
 * functions of advapi32 through P/Invoke. SetRight resolves the account name to a binary SID and
 * pins it. It then opens a local policy handle with every access flag of LsaAccessPolicy and
 * passes both to LsaAddAccountRights, together with a one-element array of LSA Unicode strings
 * that holds the right's name. The unmanaged string buffer, the pinned SID and the policy handle
 * are released in a finally block. Any NTSTATUS that does not map to Win32 error 0 becomes a
 * Win32Exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace valreza.Installer.Services.GroupPolicyObjectController
{
    internal class GroupPolicyObjectController
    {
        /// <summary>
        /// Each LSA call here returns an NTSTATUS rather than a Win32 error code, hence the
        /// LsaNtStatusToWinError call after each one.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LsaOpenPolicy", SetLastError = true)]
        private static extern uint LsaOpenPolicy(
            ref LsaUnicodeString systemName,
            ref LsaObjectAttributes objectAttributes,
            uint desiredAccess,
            out IntPtr policyHandle);

        /// <summary>
        /// The SID arrives as a raw pointer, so its bytes must stay pinned until the call returns;
        /// countOfRights must equal the length of userRights.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LsaAddAccountRights", SetLastError = true)]
        private static extern uint LsaAddAccountRights(
            IntPtr policyHandle,
            IntPtr accountSid,
            LsaUnicodeString[] userRights,
            int countOfRights);

        [DllImport("advapi32.dll", EntryPoint = "LsaClose", SetLastError = true)]
        private static extern uint LsaClose(
            IntPtr objectHandle);

        [DllImport("advapi32.dll", EntryPoint = "LsaNtStatusToWinError", SetLastError = true)]
        private static extern uint LsaNtStatusToWinError(
            uint status);

        /// <summary>
        /// Mirrors the native LSA_OBJECT_ATTRIBUTES layout field by field, so the field order must
        /// not change; OpenPolicyHandle passes it with every field zero.
        /// </summary>
        private struct LsaObjectAttributes
        {
            public uint Length;
            public IntPtr RootDirectory;
            public readonly LsaUnicodeString ObjectName;
            public uint Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        /// <summary>
        /// Mirrors LSA_UNICODE_STRING: Length and MaximumLength count bytes, not characters, and
        /// Buffer points to UTF-16 text in unmanaged memory.
        /// </summary>
        private struct LsaUnicodeString
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;
        }

        [Flags]
        private enum LsaAccessPolicy : long
        {
            PolicyViewLocalInformation = 0x00000001L,
            PolicyViewAuditInformation = 0x00000002L,
            PolicyGetPrivateInformation = 0x00000004L,
            PolicyTrustAdmin = 0x00000008L,
            PolicyCreateAccount = 0x00000010L,
            PolicyCreateSecret = 0x00000020L,
            PolicyCreatePrivilege = 0x00000040L,
            PolicySetDefaultQuotaLimits = 0x00000080L,
            PolicySetAuditRequirements = 0x00000100L,
            PolicyAuditLogAdmin = 0x00000200L,
            PolicyServerAdmin = 0x00000400L,
            PolicyLookupNames = 0x00000800L,
            PolicyNotification = 0x00001000L
        }

        /// <summary>
        /// ORs all 13 flags of LsaAccessPolicy, bits 0 through 12, giving 0x1FFF; the long-based
        /// enum value is narrowed to uint for the native access mask.
        /// </summary>
        private const uint PolicyAllAccess = (uint)(
            LsaAccessPolicy.PolicyCreateAccount |
            LsaAccessPolicy.PolicyCreatePrivilege |
            LsaAccessPolicy.PolicyCreateSecret |
            LsaAccessPolicy.PolicyGetPrivateInformation |
            LsaAccessPolicy.PolicyAuditLogAdmin |
            LsaAccessPolicy.PolicyLookupNames |
            LsaAccessPolicy.PolicyNotification |
            LsaAccessPolicy.PolicyServerAdmin |
            LsaAccessPolicy.PolicySetAuditRequirements |
            LsaAccessPolicy.PolicySetDefaultQuotaLimits |
            LsaAccessPolicy.PolicyTrustAdmin |
            LsaAccessPolicy.PolicyViewAuditInformation |
            LsaAccessPolicy.PolicyViewLocalInformation);

        public static void SetRight(string accountName, string privilegeName)
        {
            // Allocated before the try, so the finally block frees its unmanaged buffer whatever
            // fails later, including a failed SID lookup.
            LsaUnicodeString[] userRightsObject = GetUserRightsObject(privilegeName);
            // The default handle and the zero pointer let the finally block tell which resources
            // were actually acquired when an exception comes early.
            GCHandle pinnedSid = default(GCHandle);
            IntPtr policyHandle = IntPtr.Zero;
            try
            {
                byte[] sid = GetBinarySid(accountName);
                // Pinned so the garbage collector cannot move the byte array while LSA reads it
                // through AddrOfPinnedObject.
                pinnedSid = GCHandle.Alloc(sid, GCHandleType.Pinned);
                policyHandle = OpenPolicyHandle();
                uint result = LsaAddAccountRights(
                    policyHandle, pinnedSid.AddrOfPinnedObject(), userRightsObject, userRightsObject.Length);
                // Any non-zero Win32 code throws; the exception reaches the caller only after the
                // finally block has cleaned up.
                uint lastError = LsaNtStatusToWinError(result);
                if (lastError != 0)
                {
                    throw new Win32Exception((int)lastError, "LsaAddAccountRights failed");
                }
            }
            finally
            {
                if (pinnedSid.IsAllocated)
                {
                    pinnedSid.Free();
                }
                // Frees the string that StringToHGlobalUni allocated in GetUserRightsObject; index
                // 0 is the only element.
                Marshal.FreeHGlobal(userRightsObject[0].Buffer);
                if (policyHandle != IntPtr.Zero)
                {
                    LsaClose(policyHandle);
                }
            }
        }

        private static LsaUnicodeString[] GetUserRightsObject(string privilegeName)
        {
            var userRightsStructure = new LsaUnicodeString[1];
            userRightsStructure[0].Buffer = Marshal.StringToHGlobalUni(privilegeName);
            // Byte counts at two bytes per UTF-16 char: SeServiceLogonRight has 19 characters,
            // giving Length 38 and MaximumLength 40, the extra 2 bytes covering the terminating
            // null.
            userRightsStructure[0].Length = (ushort)(privilegeName.Length * 2);
            userRightsStructure[0].MaximumLength = (ushort)((privilegeName.Length + 1) * 2);
            return userRightsStructure;
        }

        private static byte[] GetBinarySid(string accountName)
        {
            // Translate throws IdentityNotMappedException when the name cannot be resolved, which
            // leaves SetRight before any SID is pinned or policy handle opened.
            var account = new NTAccount(accountName);
            var sid = (SecurityIdentifier)account.Translate(typeof(SecurityIdentifier));
            // Sized from BinaryLength so GetBinaryForm fills the array exactly, starting at offset
            // 0.
            var bytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(bytes, 0);
            return bytes;
        }

        private static IntPtr OpenPolicyHandle()
        {
            // A default LsaUnicodeString has a zero buffer and zero lengths, which names the local
            // computer.
            var serverName = new LsaUnicodeString();
            var objectAttributes = new LsaObjectAttributes
            {
                Length = 0,
                RootDirectory = IntPtr.Zero,
                Attributes = 0,
                SecurityDescriptor = IntPtr.Zero,
                SecurityQualityOfService = IntPtr.Zero
            };

            // PolicyAllAccess is requested, so a process whose token does not grant all of that
            // access gets a non-zero status and the Win32Exception below.
            uint resultPolicy = LsaOpenPolicy(ref serverName, ref objectAttributes, PolicyAllAccess, out IntPtr policyHandle);
            uint lastError = LsaNtStatusToWinError(resultPolicy);
            if (lastError != 0)
            {
                throw new Win32Exception((int)lastError, "LsaOpenPolicy failed");
            }
            return policyHandle;
        }
    }
}
