using System;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Exceptions
{
    /// <summary>
    /// An error of the booking app that reports itself to the server log.
    /// </summary>
    public class GlobalBookerException : Exception
    {
        public GlobalBookerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Sends the message and stack trace to the server log as an error, tagged with where it
        /// was caught.
        /// </summary>
        public void Log(string location)
        {
            GlobalBookerModel.Instance.LogMessage($"{location}: {Message} {StackTrace}", LogType.Error);
        }
    }
}
