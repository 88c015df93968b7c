/*
 * Groups elements by their runtime type and queues each type once, in the order its first element
 * arrived. GetElementsAndDequeue hands back whole groups in that order. Dequeuing leaves the group
 * in Model, so GetElements still finds it afterwards.
 */
using System;
using System.Collections.Generic;

namespace GarveNor.Model
{
    public class DependencyModel<TObject>
    {
        public bool AddElem(TObject newElem)
        {
            if (newElem == null)
            {
                return false;
            }

            var type = newElem.GetType();
            if (!this.Model.ContainsKey(type))
            {
                // Only a type's first element enqueues it. Adding A1, B1 and A2 queues A then B,
                // with A holding both A1 and A2. An element added after its type was dequeued
                // lands in the list, but no later dequeue returns it.
                DependencyTree.Enqueue(type);
                this.Model.Add(type, new List<TObject>() );
            }

            this.Model[type].Add(newElem);

            return true;
        }

        public IList<TObject> GetElements(Type typeForJob)
        {
            if (!this.Model.ContainsKey(typeForJob))
            {
                return null;
            }

            var model = this.Model[typeForJob];
            // The stored list itself is returned, so changes made to it change the model.
            return model;
        }
        ///<returns>This function automatically performs dequeue if the dependency model is not empty
        ///and returns null if the model is empty
        ///</returns>
        public IList<TObject> GetElementsAndDequeue()
        {
            if (DependencyTree.Count == 0)
            {
                return null;
            }

            var nextdependecy = DependencyTree.Dequeue();
            return GetElements(nextdependecy);
        }

        public Queue<Type> DependencyTree { get; } = new Queue<Type>();

        public Dictionary<Type, List<TObject>> Model { get; } = new Dictionary<Type, List<TObject>>();
    }
}
