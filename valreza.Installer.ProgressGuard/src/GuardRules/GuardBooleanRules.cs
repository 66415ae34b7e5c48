/*
 * Three reusable rules that each validate one typed input, store the verdict in RuleIsValid and
 * then report it. CheckValidation checks the generic type exactly, converts the input through
 * object and sets RuleIsValid. Its finally block always calls RaiseEvent, so listeners get a
 * GuardValidationEvent even after a wrong type or an exception. StatusText is never set here; it
 * is sent as whatever the caller last assigned.
 */
using System;
using valreza.Installer.Interfaces.Guard;
using valreza.Installer.Logging;
using valreza.Installer.ProgressGuard.Events;
using log4net;
using System.IO;
using valreza.Installer.ProgressGuard.GuardHelperObject;

namespace valreza.Installer.ProgressGuard.GuardRules
{
  public class GuardBooleanRules : Interfaces.Guard.IGuardRules
  
  
  {
    /// <summary>
    /// Static, so one logger is shared by this class and every subclass. A subclass constructor
    /// that reassigns it changes logging for all instances.
    /// </summary>
    protected static ILog Log = LogManager.GetLogger(nameof(GuardBooleanRules));

    public virtual event EventHandler OnCheckValidation;

    public bool RuleIsValid { get; set; }

    public string StatusText  { get; set; }

    public virtual void CheckValidation<T>(T input)
    {
      try
      {
        // The type must match exactly, so a bool? argument is rejected too. On rejection
        // RuleIsValid keeps its previous value. A null reference input makes GetType throw, and
        // the catch logs it.
        if (typeof(T) != typeof(Boolean))
        {
          LoggingInstaller.LogInfo(
            $"Input hat das Falsche Format (bool) Typ: {input.GetType()}", Log);
          return;
        }

        // Boxing to object and then unboxing is needed because a generic T cannot be cast straight
        // to bool.
        RuleIsValid = (bool) (object)input;
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
      finally
      {
        RaiseEvent();
      }
    }

    public virtual void RaiseEvent()
    {
      try
      {
        var ev = new GuardValidationEvent()
          {IsValid = RuleIsValid, InfoText = StatusText};
        // A throwing handler is caught and logged here, and handlers after it in the invocation
        // list are not called.
        OnCheckValidation?.Invoke(this, ev);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }
  }
    
  public class GuardStringLongRules : Interfaces.Guard.IGuardRules


  {
    protected static ILog Log = LogManager.GetLogger(nameof(GuardBooleanRules));

    public virtual event EventHandler OnCheckValidation;

    public bool RuleIsValid { get; set; }

    public string StatusText { get; set; }

    public virtual void CheckValidation<T>(T input)
    {
      try
        {
        if (typeof(T) != typeof(DictionaryStringLong))
        {
          LoggingInstaller.LogInfo(
            $"Input hat das Falsche Format (DictionaryStringLong) Typ: {input.GetType()}", Log);
          return;
        }

        var inputValue = (DictionaryStringLong)(object)input;
        RuleIsValid = CheckDownloadFinished(inputValue.DestinationPath, inputValue.FileName, inputValue.Size);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
      finally
      {
        RaiseEvent();
      }
    }

    public bool CheckDownloadFinished(string destinationPath, string fileName, long serverSize)
    {
      try
      {
        var localFileName = Path.Combine(destinationPath, fileName);
        var fileInfo = new FileInfo(localFileName);
        if (fileInfo.Exists == false) return false;
        // A serverSize of zero or less means the size is unknown, so any existing file passes.
        // Example: a serverSize of 2048 with a 1024-byte file gives false, while a serverSize of 0
        // with that file gives true.
        return serverSize <= 0 || fileInfo.Length.Equals(serverSize);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
      // Reached when Path.Combine or FileInfo throws, for example on a null argument or invalid
      // path characters.
      return false;
    }

    public virtual void RaiseEvent()
    {
      try
      {
        var ev = new GuardValidationEvent()
          { IsValid = RuleIsValid, InfoText = StatusText };
        OnCheckValidation?.Invoke(this, ev);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }
  }

  public class GuardStringRules : Interfaces.Guard.IGuardRules
  {
    protected static ILog Log = LogManager.GetLogger(nameof(GuardStringRules));

    public virtual event EventHandler OnCheckValidation;

    public bool RuleIsValid { get; set; }
    public string StatusText  { get; set; }

    public virtual void CheckValidation<T>(T input)
    {
      // RuleIsValid is reset first, unlike in GuardBooleanRules, so a wrong type or an exception
      // reports invalid instead of an old result.
      RuleIsValid = false;
      try
      {
        if (typeof(T) != typeof(String))
        {
          LoggingInstaller.LogInfo(
            $"Input hat das Falsche Format (string) Typ: {input.GetType()}", Log);
          return;
        }

        var inputValue = (string) (object)input;
        // Null, empty and whitespace-only strings are invalid.
        RuleIsValid = (!String.IsNullOrWhiteSpace(inputValue));
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
      finally
      {
        RaiseEvent();
      }
    }

    public virtual void RaiseEvent()
    {
      try
      {
        if (!RuleIsValid)
          LoggingInstaller.LogDebug("Keine Aktive Regel - StatusText: " + StatusText, Log);
        var ev = new GuardValidationEvent()
          {IsValid = RuleIsValid, InfoText = StatusText};
        OnCheckValidation?.Invoke(this, ev);
      }
      catch (Exception e)
      {
        e.LogError(Log);
      }
    }
  }
}
