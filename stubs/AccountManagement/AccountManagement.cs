// Stand-in for System.DirectoryServices.AccountManagement (Windows local accounts), which Mono
// does not have. Only the members the installer calls. The machine's accounts are read from an
// account file named by the setting VALREZA_ACCOUNTS_FILE (default: valreza-standins/accounts.txt
// in the temp folder), one account a line: name:password:enabled (or disabled). There is no
// domain here: a domain context fails as it does on a computer that reaches no domain controller.
using System;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2
    }

    public enum IdentityType
    {
        SamAccountName = 0
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            if (contextType != ContextType.Machine) throw new NotSupportedException("Only the machine's own accounts are kept here.");
        }

        public PrincipalContext(ContextType contextType, string name) : this(contextType)
        {
        }

        public static string AccountsFile =>
            Environment.GetEnvironmentVariable("VALREZA_ACCOUNTS_FILE") ??
            Path.Combine(Path.GetTempPath(), "valreza-standins", "accounts.txt");

        /// <summary>
        /// The account of that name on this machine ("name" or "MACHINE\name"), or null.
        /// </summary>
        internal Account Find(string name)
        {
            var separator = name.IndexOf('\\');
            if (separator >= 0)
            {
                var machine = name.Substring(0, separator);
                if (machine != "." && !machine.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)) return null;
                name = name.Substring(separator + 1);
            }
            if (!File.Exists(AccountsFile)) return null;
            return File.ReadAllLines(AccountsFile)
                .Where(line => line.Contains(':'))
                .Select(line => new Account(line))
                .FirstOrDefault(a => a.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public bool ValidateCredentials(string userName, string password)
        {
            var account = Find(userName);
            return account != null && account.Enabled && account.Password == password;
        }

        public void Dispose()
        {
        }

        internal class Account
        {
            public Account(string line)
            {
                var first = line.IndexOf(':');
                var last = line.LastIndexOf(':');
                Name = line.Substring(0, first).Trim();
                Password = last > first ? line.Substring(first + 1, last - first - 1) : line.Substring(first + 1);
                Enabled = last <= first || !line.Substring(last + 1).Trim().Equals("disabled", StringComparison.OrdinalIgnoreCase);
            }

            public string Name { get; }
            public string Password { get; }
            public bool Enabled { get; }
        }
    }

    public class UserPrincipal : IDisposable
    {
        private UserPrincipal(string samAccountName, bool enabled)
        {
            SamAccountName = samAccountName;
            Enabled = enabled;
        }

        public string SamAccountName { get; }
        public bool? Enabled { get; }

        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            var account = context.Find(identityValue);
            return account == null ? null : new UserPrincipal(account.Name, account.Enabled);
        }

        public void Dispose()
        {
        }
    }
}
