/*
 * Lets a caller attach a handler to a named property of an object that raises PropertyChanged.
 * Each change of a registered property runs that property's handler with the source.
 * RegisterHandler returns the observer, so registrations can be chained.
 */
namespace Garvedex.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    /// Watches a source that raises PropertyChanged and runs the handler registered for a property
    /// each time that property changes.
    /// </summary>
    public class PropertyObserver<TSource> where TSource : INotifyPropertyChanged
    {
        private readonly TSource m_source;
        private readonly Dictionary<string, Action<TSource>> m_handlers = new Dictionary<string, Action<TSource>>();

        public PropertyObserver(TSource source)
        {
            m_source = source;
            // The subscription is made once, here, so a handler registered later still runs for
            // every later change; changes made before construction are not replayed.
            m_source.PropertyChanged += OnSourcePropertyChanged;
        }

        public PropertyObserver<TSource> RegisterHandler(Expression<Func<TSource, object>> property, Action<TSource> handler)
        {
            // A value-type property is boxed to object, so its lambda body is a Convert
            // UnaryExpression around the member access; unwrapping it gives the MemberExpression.
            // Any other body shape makes the cast throw InvalidCastException, and registering the
            // same name twice keeps only the last handler.
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            m_handlers[((MemberExpression)body).Member.Name] = handler;
            return this;
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null PropertyName, or a name with no registered handler, runs nothing.
            if (e.PropertyName != null && m_handlers.TryGetValue(e.PropertyName, out var handler))
                handler(m_source);
        }
    }
}
