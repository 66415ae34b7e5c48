/*
 * Carries a single checked/unchecked flag as event data.
 */
using System;

namespace valreza.Installer.WinForm.Events
{
    public class CbCheckedChangeEvent : EventArgs
    {
        #region Felder / Property

        public bool Checked { get; set; }

        #endregion
    }
}
