/*
 * Named joint with its own geometry, which starts empty, and an optional pair of outline ids that
 * stays null until SetOulinesId stores the two ids in call order.
 */
using System;

namespace MelnoVex
{
    public class JointVM
    {
        public JointVM(int id, string name)
        {
            Id = id;
            Geometry = new Points2dArrayVM();
            Name = name;
            OutlinesId = null;
        }

        public int Id { get; set; }
        public Points2dArrayVM Geometry { get; set; }
        public string Name { get; set; }
        public Tuple<int,int> OutlinesId { get; set; }

        public void SetOulinesId(int id1, int id2)
        {
            OutlinesId = new Tuple<int, int>(id1, id2);
        }
    }
}
