/*
 * Declares two attributes: SDF, which has no data and serves only as a marker, and
 * OpenDialogSetup, which holds one integer Index.
 */
using System;
using System.Drawing.Design;

using Equations4;

namespace ControlsLibrary
{
	public class SDF : Attribute
	{
		public SDF() { }
	}

      public class OpenDialogSetup : Attribute
      {
            public int Index;

            public OpenDialogSetup(int _Index)
            {
                  Index = _Index;
            }
      }
}
