using System;
using System.ComponentModel;

namespace XEP_Prism.Infrastructure
{
    /// <summary>
    /// Base of the view models: sets a backing field and raises PropertyChanged for the given
    /// property names.
    /// </summary>
    public abstract class XEP_ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged with an empty name, which tells bindings that every property changed.
        /// </summary>
        protected void RaisePropertyChangedBase()
        {
            RaisePropertyChanged(string.Empty);
        }

        protected void SetMember<T>(ref T value, ref T member, bool isSame, params string[] propertyNames)
        {
            SetMember(ref value, ref member, isSame, null, null, propertyNames);
        }

        /// <summary>
        /// Does nothing when isSame; else calls onValueChanging, sets the member, calls
        /// onValueChanged and raises PropertyChanged for each name.
        /// </summary>
        protected void SetMember<T>(ref T value, ref T member, bool isSame, Action onValueChanging = null,
            Action onValueChanged = null, params string[] propertyNames)
        {
            if (isSame)
            {
                return;
            }
            SetAndCall(ref value, ref member, onValueChanging, onValueChanged);
            RaiseEach(propertyNames);
        }

        /// <summary>
        /// As SetMember above, for a value passed by value: when it differs, sets the member,
        /// calls excludeRaiseProperty and raises PropertyChanged for each name.
        /// </summary>
        protected void SetMember<T>(T value, ref T member, bool isSame, Action excludeRaiseProperty = null,
            params string[] PropertyNames)
        {
            SetMember(ref value, ref member, isSame, null, excludeRaiseProperty, PropertyNames);
        }

        /// <summary>
        /// Sets the member only when doSet, but raises PropertyChanged in either case, so a
        /// rejected value shown in a view falls back to the kept one.
        /// </summary>
        protected void SetMemberAllways<T>(ref T value, ref T member, bool doSet, Action onValueChanging = null,
            Action onValueChanged = null, params string[] propertyNames)
        {
            if (doSet)
            {
                SetAndCall(ref value, ref member, onValueChanging, onValueChanged);
            }
            RaiseEach(propertyNames);
        }

        private static void SetAndCall<T>(ref T value, ref T member, Action onValueChanging, Action onValueChanged)
        {
            onValueChanging?.Invoke();
            member = value;
            onValueChanged?.Invoke();
        }

        private void RaiseEach(string[] propertyNames)
        {
            foreach (var name in propertyNames ?? new string[0])
            {
                RaisePropertyChanged(name);
            }
        }
    }
}
