/*
 * Holds one database entry's name and version as read from XML, a new name and two flags, and
 * notifies listeners through PropertyChanged whenever a setter stores a value that differs from
 * the current one. Assigning an equal value raises nothing. The event's add and remove accessors
 * update the handler field with a compare-and-swap loop, so handlers attached at the same moment
 * from different threads are all kept. OnPropertyChanged reads that field and calls the handlers
 * synchronously on the thread that ran the setter.
 */
namespace BaseUpdateLib
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class DataBaseNamesStruct : INotifyPropertyChanged
    {
        private string databaseNameFromXml;
        private string databaseVersionFromXml;
        private string databaseNameNew;
        private bool databaseIsValid;
        private bool sourceBaseNameOnly;
        /// <summary>
        /// Holds the combined handler list. It stays null until the first handler is added and
        /// becomes null again when the last one is removed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyChangedEventHandler propertyChanged;

        public DataBaseNamesStruct()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler original;
                // The loop builds a new combined delegate from a snapshot and publishes it only if
                // the field still holds that snapshot. CompareExchange returns the value it found,
                // so if another thread changed the field in between, current differs from original
                // and the loop retries with the newer list.
                do
                {
                    original = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, combined, original);
                }
                while (current != original);
            }
            remove
            {
                PropertyChangedEventHandler current = this.propertyChanged;
                PropertyChangedEventHandler original;
                do
                {
                    original = current;
                    // Delegate.Remove returns the list unchanged when value was never added, and
                    // returns null when the last handler is removed.
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, reduced, original);
                }
                while (current != original);
            }
        }

        public string DatabaseNameFromXML
        {
            get
            {
                return this.databaseNameFromXml;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string, or null over
                // null, raises no event.
                if (this.databaseNameFromXml != value)
                {
                    this.databaseNameFromXml = value;
                    // The property name is produced by StringDecoder.Decode from an integer
                    // expression. unchecked lets the subtraction wrap, because its result is below
                    // the int range.
                    this.OnPropertyChanged(StringDecoder.Decode(unchecked(-1453625177 - 1222098346) ^ 1619206541));
                }
            }
        }

        public string DatabaseVersionFromXML
        {
            get
            {
                return this.databaseVersionFromXml;
            }
            set
            {
                if (this.databaseVersionFromXml != value)
                {
                    this.databaseVersionFromXml = value;
                    this.OnPropertyChanged(StringDecoder.Decode(1939295665 ^ 1939332651));
                }
            }
        }

        public string DatabaseNameNew
        {
            get
            {
                return this.databaseNameNew;
            }
            set
            {
                if (this.databaseNameNew != value)
                {
                    this.databaseNameNew = value;
                    this.OnPropertyChanged(StringDecoder.Decode(264584173 ^ 264611879));
                }
            }
        }

        public bool DatabaseIsValid
        {
            get
            {
                return this.databaseIsValid;
            }
            set
            {
                if (this.databaseIsValid != value)
                {
                    this.databaseIsValid = value;
                    // Addition binds tighter than XOR, so the sum is formed before the XOR.
                    this.OnPropertyChanged(StringDecoder.Decode(1684476408 + -93960579 ^ 1590545305));
                }
            }
        }

        public bool SourceBaseNameOnly
        {
            get
            {
                return this.sourceBaseNameOnly;
            }
            set
            {
                if (this.sourceBaseNameOnly != value)
                {
                    this.sourceBaseNameOnly = value;
                    // The bitwise complement applies to the first operand before the XOR.
                    this.OnPropertyChanged(StringDecoder.Decode(~1989860377 ^ -1989822488));
                }
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // When there are no subscribers, no PropertyChangedEventArgs is created.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
