/*
 * Defines logging for exceptions, named events with optional string properties, and Xamarin.Forms
 * navigation pushes and pops.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Interfaces
{
    public interface IAuditor
    {
        void LogException(Exception e);
        /// <summary>
        /// properties defaults to null, so an event can be logged by name alone.
        /// </summary>
        void LogEvent(string eventName, Dictionary<string, string> properties = null);
        void LogNavigationPush(Page page);
        void LogNavigationPop();
    }
}
