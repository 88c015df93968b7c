/*
 * Classifies message types into four kinds by numeric value: a value that differs by a multiple of
 * four from 0 is Complete, from 1 is First, from 2 is Next, and from 3 is Last. It checks that a
 * sequence of message types follows a valid order, which must open with a Complete or First type.
 * The constructor builds PreviousMessageTypeTest, a table from each type to the types allowed
 * directly before it, and the check methods look up that table. Each group is collected lazily
 * from the enum's defined values and cached in its own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using GarveNor.CodeContracts;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Extensions
{
    internal sealed class AdmSignalRJsonMessageTypeExtension : IAdmSignalRJsonMessageTypeExtension
    {
        #region Fields

        /// <summary>
        /// Caches for GetEnums. Each stays empty until its Get method first runs, then holds that
        /// group's defined members in the order Enum.GetValues returns them.
        /// </summary>
        private readonly IList<AdmSignalRJsonMessageType> allFirst = new List<AdmSignalRJsonMessageType>();

        private readonly IList<AdmSignalRJsonMessageType> allNext = new List<AdmSignalRJsonMessageType>();

        private readonly IList<AdmSignalRJsonMessageType> allLast = new List<AdmSignalRJsonMessageType>();

        private readonly IList<AdmSignalRJsonMessageType> allComplete = new List<AdmSignalRJsonMessageType>();

        #endregion
        #region Properties

        /// <summary>
        /// Keyed by the actual type. The inner dictionary serves as a set of allowed previous
        /// types; its string values are never read here.
        /// </summary>
        public IDictionary<AdmSignalRJsonMessageType, IDictionary<AdmSignalRJsonMessageType, string>> PreviousMessageTypeTest { get; }
        #endregion

        #region Construction
        public AdmSignalRJsonMessageTypeExtension()
        {
            // Must exist before the Prepare calls, which add to it. Dictionary.Add throws on a
            // repeated key, but the four groups share no type, because a value can differ by a
            // multiple of four from only one of 0 to 3.
            this.PreviousMessageTypeTest = new Dictionary<AdmSignalRJsonMessageType, IDictionary<AdmSignalRJsonMessageType, string>>();

            this.PrepareFirstSyncronization();

            this.PrepareNextSynchronization();

            this.PrepareLastSynchronization();

            this.PrepareCompleteSynchronization();
        }
        #endregion

        #region Methods

        public IList<AdmSignalRJsonMessageType> GetAllComplete()
        {
            return this.GetEnums(this.IsComplete, this.allComplete);
        }

        public IList<AdmSignalRJsonMessageType> GetAllFirst()
        {
            return this.GetEnums(this.IsFirst, this.allFirst);
        }

        public IList<AdmSignalRJsonMessageType> GetAllNext()
        {
            return this.GetEnums(this.IsNext, this.allNext);
        }


        public IList<AdmSignalRJsonMessageType> GetAllLast()
        {
            return this.GetEnums(this.IsLast, this.allLast);
        }

        /// <summary>
        /// Any type that is neither Complete nor First fails with InvalidOperationException, and
        /// the message lists the allowed types. On success the argument is returned unchanged.
        /// </summary>
        public AdmSignalRJsonMessageType CheckActualForFirstCall(AdmSignalRJsonMessageType actualMessageType)
        {
            List<AdmSignalRJsonMessageType> itemsToTest = this.GetAllComplete().Concat(this.GetAllFirst()).ToList();

            Guard.IsTrue<InvalidOperationException>(itemsToTest.Contains(actualMessageType)
                , "First type hase to be: " + String.Join(" or ", itemsToTest.ToArray()) + $" but actual type is:{actualMessageType}");

            return actualMessageType;
        }

        /// <summary>
        /// Makes two lookups. The actual type must have a table entry, which every defined type
        /// receives in the constructor, and the previous type must be in that entry's allowed set.
        /// </summary>
        public AdmSignalRJsonMessageType CheckActualForNextCall(AdmSignalRJsonMessageType actualMessageType, AdmSignalRJsonMessageType previousType)
        {
            Guard.IsTrue<InvalidOperationException>(this.PreviousMessageTypeTest.ContainsKey(actualMessageType), "Message is not in previous test data");

            var previousTypeForActual = this.PreviousMessageTypeTest[actualMessageType];

            Guard.IsTrue<InvalidOperationException>(previousTypeForActual.ContainsKey(previousType)
                , $"For actual type:{actualMessageType} are valid previous types " + String.Join(" ,", previousTypeForActual.Keys.Select(item => item.ToString())) + "," + $" but previous type is:{previousType}");

            return actualMessageType;
        }

        /// <summary>
        /// Derives the three parts of a Complete type by value: Complete 4 yields 5, 6 and 7, which
        /// classify as First, Next and Last. The values come from arithmetic and a cast, so they
        /// need not be defined enum members.
        /// </summary>
        public IList<AdmSignalRJsonMessageType> GetEnumTypesForComplete(AdmSignalRJsonMessageType msg)
        {
            Guard.IsTrue<InvalidOperationException>(this.IsComplete(msg), "Hast to be complete");

            return new List<AdmSignalRJsonMessageType>()
            {
                (AdmSignalRJsonMessageType)((int) msg + 1),
                (AdmSignalRJsonMessageType)((int) msg + 2),
                (AdmSignalRJsonMessageType)((int) msg + 3)
            };
        }
        #region Classify

        private bool IsComplete(AdmSignalRJsonMessageType msg)
        {
            return this.IsOperation(0, (int) msg);
        }

        private bool IsFirst(AdmSignalRJsonMessageType msg)
        {
            return this.IsOperation(1, (int) msg);
        }

        private bool IsNext(AdmSignalRJsonMessageType msg)
        {
            return this.IsOperation(2, (int) msg);
        }

        private bool IsLast(AdmSignalRJsonMessageType msg)
        {
            return this.IsOperation(3, (int) msg);
        }

        /// <summary>
        /// Value 6 with base 2 differs by 4, so 6 is Next. Value 1 with base 3 gives -2, and -2 % 4
        /// is -2, so the result is false.
        /// </summary>
        private bool IsOperation(int baseValue, int value)
        {
            if (value == baseValue)
            {
                return true;
            }

            int res = value - baseValue;

            return res % 4 == 0;
        }
        #endregion

        #region Synchronization

        private void PrepareCompleteSynchronization()
        {
            // A Complete type may follow any Last or Complete type, meaning it can come only after
            // a previous sequence has ended.
            this.PrepareSynchronization(this.GetAllComplete(), this.GetAllLast().Concat(this.GetAllComplete()).ToList());
        }


        private void PrepareFirstSyncronization()
        {
            // A First type has the same allowed predecessors as Complete: any Last or Complete
            // type.
            this.PrepareSynchronization(this.GetAllFirst(), this.GetAllLast().Concat(this.GetAllComplete()).ToList());
        }

        private void PrepareNextSynchronization()
        {
            // Next and Last may follow only a First or Next type whose value is not greater than
            // their own. For a Next of 6, the types 1, 2, 5 and 6 qualify where defined, including
            // 6 itself.
            this.PrepareSynchronizationOnlySmaller(this.GetAllNext(), this.GetAllFirst().Concat(this.GetAllNext()).ToList());
        }

        private void PrepareLastSynchronization()
        {
            this.PrepareSynchronizationOnlySmaller(this.GetAllLast(), this.GetAllFirst().Concat(this.GetAllNext()).ToList());
        }

        private void PrepareSynchronizationOnlySmaller(IList<AdmSignalRJsonMessageType> actuaList, IList<AdmSignalRJsonMessageType> addingCollection)
        {
            foreach (var actItem in actuaList)
            {
                int actItemValue = (int) actItem;

                // This filter is the only difference from PrepareSynchronization, which allows the
                // whole collection for every item.
                var addedItem = addingCollection.Where(item => (int) item <= actItemValue).ToList();

                this.PrepareSynchronizationItem(actItem, addedItem);
            }
        }

        private void PrepareSynchronization(IList<AdmSignalRJsonMessageType> actuaList, IList<AdmSignalRJsonMessageType> addingCollection)
        {
            foreach (var actItem in actuaList)
            {
                this.PrepareSynchronizationItem(actItem, addingCollection);
            }
        }

        private void PrepareSynchronizationItem(AdmSignalRJsonMessageType actItem, IList<AdmSignalRJsonMessageType> addingCollection)
        {
            this.PreviousMessageTypeTest.Add(actItem, new Dictionary<AdmSignalRJsonMessageType, string>());

            foreach (var types in addingCollection)
            {
                this.PreviousMessageTypeTest[actItem].Add(types, "");
            }
        }

        #endregion

        #region Base

        /// <summary>
        /// Fills storage only while it is empty, so the enum is scanned once per group. A group
        /// with no matching members stays empty and is rescanned on every call. Returns the stored
        /// list itself, so all callers share it.
        /// </summary>
        private IList<AdmSignalRJsonMessageType> GetEnums(Func<AdmSignalRJsonMessageType, bool> predicate, IList<AdmSignalRJsonMessageType> storage)
        {
            if (storage.Any() == false)
            {
                foreach (AdmSignalRJsonMessageType item in Enum.GetValues(typeof(AdmSignalRJsonMessageType)))
                {
                    if (predicate(item))
                    {
                        storage.Add(item);
                    }
                }
            }

            return storage;
        }
        #endregion
        #endregion
    }
}
