/*
 * Option group whose all, none and selection flags are views of one enum value stored elsewhere,
 * read and written through the getter and setter given at construction. Each flag is true when the
 * stored value equals its own constant, so at most one flag is true if the three constants differ.
 */
using System;
using System.Threading.Tasks;

namespace DraneNia.BimExchange.Core.Implementation.ViewModels.Export
{
    public class BimExchangeExportOptionsOneGroupViewModel<TData, TEnum> : BimExchangeExportOptionsGroupBaseViewModel<TData>
        where TData : class
        where TEnum : struct, Enum
    {
        private readonly Func<TEnum> getter;
        private readonly Action<TEnum> setter;
        private readonly TEnum valueAll;
        private readonly TEnum valueNone;
        private readonly TEnum valueSelection;

        public BimExchangeExportOptionsOneGroupViewModel(
            Func<Task> setCallBack,
            Func<TEnum> getter,
            Action<TEnum> setter,
            TEnum valueAll,
            TEnum valueNone,
            TEnum valueSelection) : base(setCallBack)
        {
            this.getter = GarveNor.CodeContracts.Guard.IsNotNull(getter, nameof(getter));
            this.setter = GarveNor.CodeContracts.Guard.IsNotNull(setter, nameof(setter));
            this.valueAll = valueAll;
            this.valueNone = valueNone;
            this.valueSelection = valueSelection;
        }

        public bool CanIncludeAll
        {
            get
            {
                // For example, a stored value of Selected makes this flag false, CanIncludeNone
                // false and CanIncludeSelection true.
                return this.valueAll.Equals(this.getter());
            }
            set
            {
                // False is never written: clearing a flag leaves the enum as it is, so the flag
                // reads true again once the bindings refresh.
                if (value)
                {
                    this.setter(this.valueAll);
                }

                // The callback and the notifications fire even when nothing was written.
                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }

        public bool CanIncludeNone
        {
            get
            {
                return this.valueNone.Equals(this.getter());
            }
            set
            {
                if (value)
                {
                    this.setter(this.valueNone);
                }

                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }

        public bool CanIncludeSelection
        {
            get
            {
                return this.valueSelection.Equals(this.getter());
            }
            set
            {
                if (value)
                {
                    this.setter(this.valueSelection);
                }

                this.SetCallBack?.Invoke();

                RaiseAllPropertiesChanged();
            }
        }
    }
}
