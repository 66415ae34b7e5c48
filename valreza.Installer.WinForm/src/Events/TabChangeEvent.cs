/*
 * Event data for moving to a wizard step: the target Step, an optional originating step and a
 * checked flag.
 */
using System;
using valreza.Installer.Interfaces.Enums;

namespace valreza.Installer.WinForm.Events
{
    public class TabChangeEvent : EventArgs
    {
        #region Felder / Property

        public EnumStep Step { get; set; }
        /// <summary>
        /// Nullable so a sender can leave the originating step unset. RaiseEvent below sends only
        /// Step and Checked, so this stays null.
        /// </summary>
        public EnumStep? RaiseFromStep { get; set; }
        public bool Checked { get; set; }

        #endregion
    }
}
