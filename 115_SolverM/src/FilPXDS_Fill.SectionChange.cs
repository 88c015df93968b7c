using System.IO;
namespace SolverM
{
  public partial class FilPXDS
  {
    public partial class FillData
    {
      /// <summary>
      /// Carries the 1D cross-section changes of the analysis that an "All" dependency continues
      /// into this analysis' record: the change points are read from that analysis' PXDS file and
      /// kept under the same element ids, for elements of this mesh only. Without such a
      /// dependency, or when that file holds no changes, the tables stay empty.
      /// </summary>
      public static void SectionChange(VelkaData.Dependency dependency_all, MinorTask.TaskInfo taskInfo, VelkaData.Mesh mesh, VelkaData VD, FilPXDS filePXDS)
      {
        if (dependency_all == null || dependency_all.analysisId.Count == 0)
          return;
        string file = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".PXDS" + dependency_all.analysisId[0].analysis.ToString(taskInfo.nDigitsFormat));
        if (!FilPXDS.TryRead(file, out FilPXDS filePXDS_dependency_all) || filePXDS_dependency_all.elementR_1D == null)
          return;
        ReadData.ElementsR_1D read_1d = filePXDS_dependency_all.elementR_1D;
        // The read ids are 0-based list indexes; the record keeps them 1-based, the key of the
        // change itself, as the writer and FileTR.CreateBTRC expect.
        for (int i = 0; i < read_1d.element_1D_section_change.Count; i++)
          filePXDS.element_1D.element_1D_section_change[i + 1] = read_1d.element_1D_section_change[i];
        int count_1d = mesh?.elem1d?.count ?? 0;
        foreach (var item in read_1d.section_change_type_id)
        {
          if (item.Key <= count_1d && filePXDS.element_1D.element_1D_section_change.ContainsKey(item.Value + 1))
            filePXDS.element_1D.section_change_type_id[item.Key] = item.Value + 1;
        }
      }
    }
  }
}
