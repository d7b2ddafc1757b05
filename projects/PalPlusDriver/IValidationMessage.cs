namespace Telbezo.Palplus.Integration.Driver
{
   public interface IValidationMessage
   {
      /// <summary>
      /// Gets the name of the parameter. This name can be used to distinguish equal messages of different parameters.
      /// </summary>
      string Topic
      { get; }

      /// <summary>
      /// Gets the validation message.
      /// </summary>
      string Message
      { get; }

      /// <summary>
      /// Gets the severity.
      /// </summary>
      MessageSeverity Severity
      { get; }

      /// <summary>
      /// Builds the message text with a display name supplied by the caller, since Topic holds the
      /// parameter name.
      /// </summary>
      string GetMessage(string topicDisplayName);
   }
}
