/*
 * Abstract base for objects that carry who monitors, created and operates them, plus printed and
 * not-printed visibility flags, and that report changes to WPF bindings through
 * INotifyPropertyChanged. Each notifying setter compares with its backing field first and raises
 * PropertyChanged only on a real change. Monitored also raises MonitoringColor, because that brush
 * is computed from it. The protected fields let derived classes write values directly, which skips
 * notification. HasBeenPrinted and HasBeenSend are plain auto properties that never notify.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Garvedex.Environment.GarvedexObjects
{
    public abstract class BaseObject : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Starts with an empty handler, so every setter can invoke PropertyChanged directly
        /// without checking for null subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Protected backing fields: a derived class that assigns these directly changes the value
        /// without raising PropertyChanged, so bound views do not refresh until the matching
        /// property setter is used.
        /// </summary>
        protected string m_monitor = string.Empty;
        protected int m_monitorID = 0;
        protected bool m_monitored = false;

        protected string m_creator = string.Empty;
        protected int m_creatorID = 0;

        protected string m_operator = string.Empty;
        protected int m_operatorID = 0;

        public int HasBeenPrinted { get; set; }

        /// <summary>
        /// Starts Collapsed while m_visibilityNotPrinted starts Visible; the two setters are
        /// independent, so keeping the pair opposite after a print is left to the caller.
        /// </summary>
        private Visibility m_visibilityPrinted = Visibility.Collapsed;

        public Visibility VisibilityNotPrinted
        {
            get
            {
                return m_visibilityNotPrinted;
            }
            set
            {
                if (m_visibilityNotPrinted != value)
                {
                    m_visibilityNotPrinted = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisibilityNotPrinted"));
                }
            }
        }

        private Visibility m_visibilityNotPrinted = Visibility.Visible;

        public Visibility VisibilityPrinted
        {
            get
            {
                return m_visibilityPrinted;
            }
            set
            {
                if (m_visibilityPrinted != value)
                {
                    m_visibilityPrinted = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("VisibilityPrinted"));
                }
            }
        }

        public int OperatorID
        {
            get { return m_operatorID; }
            set
            {
                if (m_operatorID != value)
                {
                    m_operatorID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("OperatorID"));
                }
            }
        }

        public string Operator
        {
            get { return m_operator; }
            set
            {
                // String != compares text, so assigning equal text, even as a different string
                // instance, raises nothing; null and an empty string count as different.
                if (m_operator != value)
                {
                    m_operator = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Operator"));
                }
            }
        }

        public int CreatorID
        {
            get { return m_creatorID; }
            set
            {
                if (m_creatorID != value)
                {
                    m_creatorID = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("CreatorID"));
                }
            }
        }

        public string Creator
        {
            get { return m_creator; }
            set
            {
                if (m_creator != value)
                {
                    m_creator = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Creator"));
                }
            }
        }

        public bool Monitored
        {
            get { return m_monitored; }
            set
            {
                if (m_monitored != value)
                {
                    m_monitored = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Monitored"));
                    // MonitoringColor has no setter of its own; raising its name here makes
                    // bindings re-read it, switching between green and gray.
                    PropertyChanged(this, new PropertyChangedEventArgs("MonitoringColor"));
                }
            }
        }

        public string Monitor
        {
            get { return m_monitor; }
            set
            {
                if (m_monitor != value)
                {
                    m_monitor = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("Monitor"));
                }
            }
        }

        public bool HasBeenSend { get; set; }

        /// <summary>
        /// XmlIgnore leaves this computed brush out when the object goes through XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush MonitoringColor
        {
            get
            {
                // A new brush is created on every read: light green when Monitored is true, light
                // gray otherwise.
                if (Monitored == true)
                    return new SolidColorBrush(Colors.LightGreen);
                else
                    return new SolidColorBrush(Colors.LightGray);
            }
        }

        #endregion
    }
}
