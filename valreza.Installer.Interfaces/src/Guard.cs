using System;

namespace valreza.Installer.Interfaces.Guard
{
    /// <summary>
    /// A guard decides whether its part of the wizard allows the next step.
    /// </summary>
    public interface IGuard
    {
        event EventHandler<EventArgs> OnProgressAllowed;
        bool UcProgressAllowed { get; set; }
        void SwitchProgressAllowed(object sender, EventArgs e);
    }

    /// <summary>
    /// The guard of one wizard page.
    /// </summary>
    public interface IGuardUc : IGuard
    {
    }

    /// <summary>
    /// One rule of a guard; CheckValidation sets RuleIsValid and raises OnCheckValidation.
    /// </summary>
    public interface IGuardRules
    {
        event EventHandler OnCheckValidation;
        bool RuleIsValid { get; set; }
        string StatusText { get; set; }
        void CheckValidation<T>(T input);
        void RaiseEvent();
    }
}

namespace valreza.Installer.Interfaces.Guard.Events
{
    public interface IGuardValidation
    {
        bool IsValid { get; set; }
        string InfoText { get; set; }
    }
}
