/*
 * Holds chart helpers: AxisValue picks axis maxima and StateData holds a snapshot of chart size,
 * axis maxima and eight visibility flags. IsRedraw compares a new snapshot with the stored one,
 * and Copy then saves it for the next comparison.
 */
using System;

namespace Solver
{
    public class AxisValue
    {
        /// <summary>
        /// Persists between calls, so the X axis maximum only grows (by doubling) until a cap
        /// applies; it starts at 10.
        /// </summary>
        private int LastValue { get; set; }

        private int MAXITER { get; set; }

        public AxisValue(int p_MAXITER)
        {
            this.MAXITER = p_MAXITER;
            this.LastValue = 10;
        }

        /// <summary>
        /// Example: with LastValue 10 and count 25, it doubles 10→20→40 and returns 40, or MAXITER
        /// if 40 exceeds it while count stays below it.
        /// </summary>
        public int GetCountAxisX(int count)
        {
            if(count<=LastValue+1)
                return LastValue;

            while(count>LastValue+1)
                LastValue = LastValue + LastValue;
            if(LastValue>MAXITER && count<MAXITER)
                LastValue=MAXITER;
            return LastValue;
        }

        /// <summary>
        /// Rounds a value up to a power of ten, then halves up to three times while the value still
        /// fits: 37 gives 100→50; 12 gives 100→50→25→12.5. Zero returns 0.
        /// </summary>
        public float GetAxisY(float value_y)
        {
            if (value_y == 0.0f)
                return 0.0f;

            float log = (float)Math.Log10(value_y);
            int exponent = (int)Math.Ceiling(log);
            float C = (float)Math.Pow(10, exponent);
            float r = (float)(C / 2);
            if (value_y <= r)
                C = r;
            r = C / 2;
            if (value_y <= r)
                C = r;
            r = C / 2;
            if (value_y <= r)
                C = r;
            return C;
        }
    }

    public class StateData
    {
        public int hight { get; set; }
        public int width { get; set; }

        public int max_axis_x { get; set; }
        public float max_axis_y_u { get; set; }
        public float max_axis_y_fi { get; set; }

        public bool[] show { get; set; }

        /// <summary>
        /// Copies the first eight flags, so p_show must hold at least eight entries.
        /// </summary>
        public StateData(bool[] p_show)
        {
            this.show = new bool[8];
            for (int i = 0; i < 8; i++)
                this.show[i] = p_show[i];
        }

        public StateData()
        {
            this.show = new bool[8];
            for (int i = 0; i < 8; i++)
                this.show[i] = false;
        }


        /// <summary>
        /// Returns true as soon as any size, axis maximum or visibility flag differs from the given
        /// snapshot.
        /// </summary>
        public bool IsRedraw(StateData state_data)
        {
            if (this.hight != state_data.hight) return true;
            if (this.width != state_data.width) return true;

            if (this.max_axis_x != state_data.max_axis_x) return true;
            if (this.max_axis_y_u != state_data.max_axis_y_u) return true;
            if (this.max_axis_y_fi != state_data.max_axis_y_fi) return true;

            for (int i = 0; i < 8; i++)
                if (this.show[i] != state_data.show[i]) return true;
            return false;
        }

        public void Copy(StateData state_data)
        {
            this.hight = state_data.hight;
            this.width = state_data.width;
            this.max_axis_x = state_data.max_axis_x;
            this.max_axis_y_u = state_data.max_axis_y_u;
            this.max_axis_y_fi = state_data.max_axis_y_fi;
            for (int i = 0; i < 8; i++)
                this.show[i] = state_data.show[i];
        }
    }
}
