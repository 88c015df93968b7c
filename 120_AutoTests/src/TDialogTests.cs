/*
 * Round-trips a dialog holding section, material and bolt library controls through binary
 * serialization, then checks that the reloaded dialog yields the same IO as the original.
 * TestInitialize builds a fresh master CLC and dialog for each test method. SaveToStream_Test then
 * repeats save, reload and compare for concrete section types 0, 1 and 2 on that one dialog, so
 * each pass starts from whatever state the previous pass left.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.IO;
using Compiler;
using User;

namespace AutoTests
{
	[TestClass]
	public class TDialogTests
	{
		private Equations4.TMasterCLC MasterCLC;
		private ControlsLibrary.TDialog Dialog;
		private ControlsLibrary.TOldConcreteSectionLibrary ConcreteSection;
		private ControlsLibrary.TSteelSectionLibrary SteelSection;
		private ControlsLibrary.TCustomLibrary SteelMaterial;
		private ControlsLibrary.TCustomLibrary ConcreteMaterial;
		private ControlsLibrary.TCustomLibrary TimberMaterial;
		private ControlsLibrary.TBoltsLibrary Bolts;

		[TestInitialize()]
		public void TestInitialize()
		{
			this.MasterCLC = new Equations4.TMasterCLC();
			this.Dialog = new ControlsLibrary.TDialog { MasterCLC = this.MasterCLC };
			// IgnoreInputChange stays true while the six library controls are created and added,
			// and is set back to false only once all of them are in place.
			this.Dialog.IgnoreInputChange = true;

			this.ConcreteSection = new ControlsLibrary.TOldConcreteSectionLibrary(this.Dialog);
			this.SteelSection = new ControlsLibrary.TSteelSectionLibrary(this.Dialog);
			this.SteelMaterial = new ControlsLibrary.TCustomLibrary(this.Dialog, "EC_Steel.xml");
			this.ConcreteMaterial = new ControlsLibrary.TCustomLibrary(this.Dialog, "EC_Timber.xml");
			this.TimberMaterial = new ControlsLibrary.TCustomLibrary(this.Dialog, "EC_Concrete.xml");
			this.Bolts = new ControlsLibrary.TBoltsLibrary(this.Dialog);

			this.Dialog.Controls.Add(this.ConcreteSection);
			this.Dialog.Controls.Add(this.SteelSection);
			this.Dialog.Controls.Add(this.SteelMaterial);
			this.Dialog.Controls.Add(this.ConcreteMaterial);
			this.Dialog.Controls.Add(this.TimberMaterial);
			this.Dialog.Controls.Add(this.Bolts);

			this.Dialog.IgnoreInputChange = false;
		}

		[TestMethod]
		public void SaveToStream_Test()
		{
			for (int ConcreteCSType = 0; ConcreteCSType <= 2; ConcreteCSType++)
				SaveToStream_Test(ConcreteCSType);
		}

		private void SaveToStream_Test(int ConcreteCSType)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter WR = new BinaryWriter(ms);

			this.ConcreteSection.CSType = ConcreteCSType;
			// The dialog is written with the ID reference type. It is read back through a load
			// context bound to a separate, new master CLC, so nothing is shared with the original
			// dialog except the bytes.
			this.Dialog.SaveToStream(WR, new Equations4.TSaveContext(Equations4.eExternCLCReferenceType.ID));
			WR.Flush();

			// Rewinds the stream so the reader starts at the first byte written.
			ms.Position = 0;
			Equations4.TMasterCLC AnotherMasterCLC = new Equations4.TMasterCLC();
			Equations4.TLoadContext Context = new Equations4.TLoadContext(AnotherMasterCLC);
			Context.BR = new BinaryReader(ms);
			// The load context carries a fixed version number, and it is set before LoadFromStream
			// reads anything.
			Context.Version = 170005;
			var AnotherDialog = new ControlsLibrary.TDialog
			{
				MasterCLC = AnotherMasterCLC
			};
			AnotherDialog.LoadFromStream(Context, true);
			// The reader and the writer wrap the same MemoryStream. Both are closed only after
			// loading has finished.
			Context.BR.Close();
			WR.Close();

			// Each dialog writes its state into its own master CLC's IO before the comparison.
			// Compare must return 0 for the two IO trees to count as equal.
			this.Dialog.UpdateIO(this.MasterCLC.IO);
			AnotherDialog.UpdateIO(AnotherMasterCLC.IO);

			Assert.AreEqual(Equations4.CF.Compare(this.Dialog.MasterCLC.IO, AnotherDialog.MasterCLC.IO, 6), 0);
		}
	}
}
