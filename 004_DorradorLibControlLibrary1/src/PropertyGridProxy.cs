/*
 * Shows objects in a PropertyGrid but turns every edit into a PropertyChangeRequested event
 * instead of a write. Setting ProxiedObjects registers a RequestingProvider over each object with
 * TypeDescriptor. That provider hands out ObjectProxy descriptors whose properties are
 * RequestingPropertyDescriptors. Reads go through to the real object, while SetValue calls
 * RequestChange, which raises the event. The providers of the previous set are removed before new
 * ones are added, so only the current set stays registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Dorrador.Lib.ControlLibrary1
{
    /// <summary>
    /// A PropertyGrid that does not write an edited value into the objects it shows: it raises
    /// PropertyChangeRequested instead, so the host can apply the change (as an undoable command).
    /// </summary>
    public class PropertyGridProxy : PropertyGrid
    {
        public class PropertyChangeRequestedEventArgs : EventArgs
        {
            public string PropertyName { get; }
            public object NewValue { get; }

            public PropertyChangeRequestedEventArgs(string propertyName, object newValue)
            {
                PropertyName = propertyName;
                NewValue = newValue;
            }
        }

        /// <summary>
        /// This is never null, because the setter replaces null with an empty array; RequestChange
        /// relies on that.
        /// </summary>
        private object[] _proxiedObjects = new object[0];
        /// <summary>
        /// Records which provider was added for which object, so the next set of ProxiedObjects
        /// removes exactly those.
        /// </summary>
        private List<KeyValuePair<object, TypeDescriptionProvider>> _providers = new List<KeyValuePair<object, TypeDescriptionProvider>>();

        public event EventHandler<PropertyChangeRequestedEventArgs> PropertyChangeRequested;

        /// <summary>
        /// The objects shown. An edit raises PropertyChangeRequested once, whatever the number of
        /// objects.
        /// </summary>
        public object[] ProxiedObjects
        {
            get => _proxiedObjects;
            set
            {
                // Each object is shown itself, with a type description provider of its own put
                // over it while it is shown, so grids that unwrap wrapper objects (Mono's does)
                // still edit through the requesting descriptors, and editors get the object itself.
                foreach (var pair in _providers)
                {
                    // Old providers are removed first; otherwise an object shown again would get a
                    // second provider stacked on the first.
                    TypeDescriptor.RemoveProvider(pair.Value, pair.Key);
                }

                _proxiedObjects = value ?? new object[0];
                // Each new provider wraps the object's current provider as its parent, so anything
                // not overridden falls back to the normal descriptors.
                _providers = _proxiedObjects.Select(target => new KeyValuePair<object, TypeDescriptionProvider>(target,
                    new RequestingProvider(TypeDescriptor.GetProvider(target), this))).ToList();
                foreach (var pair in _providers)
                {
                    TypeDescriptor.AddProvider(pair.Value, pair.Key);
                }

                // This is assigned only after the providers are in place, so the grid reads the
                // properties through them.
                SelectedObjects = _proxiedObjects;
            }
        }

        private void RequestChange(object target, string propertyName, object newValue)
        {
            // The grid sends one edit per shown object, but only the one for the first object
            // raises the event, so the others are ignored.
            if (_proxiedObjects.Length > 0 && ReferenceEquals(target, _proxiedObjects[0]))
            {
                PropertyChangeRequested?.Invoke(this, new PropertyChangeRequestedEventArgs(propertyName, newValue));
            }
        }

        private sealed class RequestingProvider : TypeDescriptionProvider
        {
            private readonly PropertyGridProxy _owner;

            public RequestingProvider(TypeDescriptionProvider parent, PropertyGridProxy owner) : base(parent)
            {
                _owner = owner;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                var parent = base.GetTypeDescriptor(objectType, instance);
                // A type-level query (no instance) gets the parent's descriptor unchanged; only
                // queries for a particular object are wrapped.
                return instance == null ? parent : new ObjectProxy(parent, instance, _owner);
            }
        }

        private sealed class ObjectProxy : CustomTypeDescriptor
        {
            private readonly object _target;
            private readonly PropertyGridProxy _owner;

            public ObjectProxy(ICustomTypeDescriptor parent, object target, PropertyGridProxy owner)
                : base(parent)
            {
                _target = target;
                _owner = owner;
            }

            /// <summary>
            /// Routes the parameterless form through the filtered one, so both forms return wrapped
            /// properties.
            /// </summary>
            public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Every property is wrapped, read-only ones included; their IsReadOnly still comes
                // from the inner descriptor.
                return new PropertyDescriptorCollection(base.GetProperties(attributes)
                    .Cast<PropertyDescriptor>()
                    .Select(property => (PropertyDescriptor)new RequestingPropertyDescriptor(property, _target, _owner))
                    .ToArray());
            }

            /// <summary>
            /// Points editors and the grid at the real object rather than at this descriptor.
            /// </summary>
            public override object GetPropertyOwner(PropertyDescriptor pd) => _target;
        }

        private sealed class RequestingPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor _inner;
            private readonly object _target;
            private readonly PropertyGridProxy _owner;

            public RequestingPropertyDescriptor(PropertyDescriptor inner, object target, PropertyGridProxy owner)
                : base(inner)
            {
                _inner = inner;
                _target = target;
                _owner = owner;
            }

            public override Type ComponentType => _inner.ComponentType;
            public override bool IsReadOnly => _inner.IsReadOnly;
            public override Type PropertyType => _inner.PropertyType;
            public override TypeConverter Converter => _inner.Converter;
            /// <summary>
            /// Reset is turned off here and in ResetValue, so no change can reach the object
            /// without going through the event.
            /// </summary>
            public override bool CanResetValue(object component) => false;
            /// <summary>
            /// Reads always come from the captured target, whatever component the caller passes in.
            /// </summary>
            public override object GetValue(object component) => _inner.GetValue(_target);
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => _inner.ShouldSerializeValue(_target);
            public override object GetEditor(Type editorBaseType) => _inner.GetEditor(editorBaseType);

            public override void SetValue(object component, object value)
            {
                // Nothing is written here; the value reaches the object only if a
                // PropertyChangeRequested handler applies it.
                _owner.RequestChange(_target, Name, value);
            }
        }
    }
}
