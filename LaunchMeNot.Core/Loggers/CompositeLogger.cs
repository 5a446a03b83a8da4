/*
 * Forwards each log call to every provider in a list, in the order they were added. Providers can
 * be added, removed singly, removed by exact type, or queried by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LaunchMeNot.Core.Loggers
{
    public class CompositeLogger : ILogProvider
    {
        List<ILogProvider> loggers;

        public CompositeLogger()
        {
            loggers = new List<ILogProvider>();
        }

        public CompositeLogger(params ILogProvider[] loggers)
            : this()
        {
            this.loggers.AddRange(loggers);
        }

        public void AddProvider(ILogProvider provider)
        {
            loggers.Add(provider);
        }

        public void RemoveProvider(ILogProvider provider)
        {
            // Removes only the first occurrence, so a provider added twice still receives messages
            // once.
            loggers.Remove(provider);
        }

        public void RemoveAllProviders(Type providerType)
        {
            // Compares exact runtime types, so instances of subclasses of providerType are kept.
            loggers.RemoveAll(p => p.GetType() == providerType);
        }

        public IEnumerable<TResult> GetProviders<TResult>()
        {
            // OfType also matches subclasses and interfaces, and is evaluated lazily against the
            // live list.
            return loggers.OfType<TResult>();
        }

        #region ILogProvider Members

        public void Log(string message)
        {
            foreach (var logger in loggers)
            {
                logger.Log(message);
            }
        }

        public void Log(string message, bool isError)
        {
            foreach (var logger in loggers)
            {
                logger.Log(message, isError);
            }
        }

        public void Log(string message, StatusMessage.StatusMessageType messageType)
        {
            // Wraps the text so providers get it through their StatusMessage overload.
            Log(new StatusMessage(message, messageType));
        }

        public void Log(StatusMessage message)
        {
            foreach (var logger in loggers)
            {
                logger.Log(message);
            }
        }

        #endregion
    }
}
