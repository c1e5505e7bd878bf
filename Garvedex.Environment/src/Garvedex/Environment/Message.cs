/*
 * Process-wide status text: setting sMessage to a new value raises the static PropertyChanged with
 * typeof(Message) as sender, while assigning the same value raises nothing. The event starts with
 * an empty handler, so it is never null.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Garvedex.Environment
{
    public static class Message
    {
        private static void NotifyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(typeof(Message), new PropertyChangedEventArgs(propertyName));
        }

        private static string _Message;
        public static string sMessage
        {
            get { return _Message; }
            set
            {
                if (value != _Message)
                {
                    _Message = value;
                    NotifyChanged("sMessage");
                }
            }
        }

        public static event PropertyChangedEventHandler PropertyChanged = (sender, e) => { };
    }
}
