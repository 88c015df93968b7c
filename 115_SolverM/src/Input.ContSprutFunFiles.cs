/*
 * Builds solver input files from VelkaData and registers each one through Files.AddFile under
 * taskInfo.name plus an extension. Contact data becomes a text .CONT file, from either k_contact
 * or d_contact. Neglected masses, subdivisions and functions become binary .EXM, .REZ, .REZ_OLD,
 * .FUN and .FUNX files. Each binary writer follows the same pattern: it writes a placeholder
 * header, appends the sections, then rewinds the MemoryStream and writes the header again so the
 * values filled in meanwhile are kept. CreateContFile2 changes the d_contact entries themselves by
 * filling their masterElements and slaveElements. ReadFunFile reads back the layout that
 * CreateFunFile writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// Writes the text .CONT file from k_contact, one value per list entry. It writes the
        /// contact count first, then a fixed-order block for each contact. Nothing is produced when
        /// there are no contacts.
        /// </summary>
        public void CreateContFile(VelkaData VD, VelkaData.Task task, MinorTask.TaskInfo taskInfo)
        {
            int n = VD.contacts.k_contact.Count;
            if (n > 0)
            {
                List<string> lines = new List<string>();
                string line;

                line = n.ToString() + Environment.NewLine;
                lines.Add(line);

                double tolerance;
                for (int i = 0; i < n; i++)
                {
                    line = "1"; lines.Add(line + Environment.NewLine); // no sprut constraints, input defines

                    // Only the first tuple of slave and master decides the dimension code. The
                    // pairs map as (0,1)→0, (0,2)→1, (1,1)→2, (1,2)→3 and (2,2)→4. For example,
                    // slave first Item1 1 with master first Item1 2 writes "3". Any other pair
                    // throws.
                    if (VD.contacts.k_contact[i].slave.First().Item1 == 0 && VD.contacts.k_contact[i].master.First().Item1 == 1) line = "0";
                    else if (VD.contacts.k_contact[i].slave.First().Item1 == 0 && VD.contacts.k_contact[i].master.First().Item1 == 2) line = "1";
                    else if (VD.contacts.k_contact[i].slave.First().Item1 == 1 && VD.contacts.k_contact[i].master.First().Item1 == 1) line = "2";
                    else if (VD.contacts.k_contact[i].slave.First().Item1 == 1 && VD.contacts.k_contact[i].master.First().Item1 == 2) line = "3";
                    else if (VD.contacts.k_contact[i].slave.First().Item1 == 2 && VD.contacts.k_contact[i].master.First().Item1 == 2) line = "4";
                    else throw new NotImplementedException("Wrong k_contact dimensions.");
                    lines.Add(line + Environment.NewLine);

                    // The master code runs opposite to the dimension: master dimension 1 writes
                    // "2" and dimension 2 writes "1".
                    switch(VD.contacts.k_contact[i].master.First().Item1)
                    {
                        case 1: line = "2"; break;
                        case 2: line = "1"; break;
                        default: throw new NotImplementedException("Wrong k_contact master dimension.");
                    }
                    lines.Add(line + Environment.NewLine);

                    line = "24"; lines.Add(line + Environment.NewLine); // INFORMATION. (Needed, does not affect the input in current version.)
                    // These two values are always written as 0 and 1e+9. They hold the places that
                    // CreateContFile2 fills with gap and penalty stiffness.
                    tolerance = 0.0;  lines.Add(tolerance.ToString() + Environment.NewLine);
                    tolerance = 1e+9; lines.Add(tolerance.ToString() + Environment.NewLine);

                    // Direction codes are all=0, x=1, y=2 and z=3. No sign is written here, unlike
                    // CreateContFile2.
                    switch (VD.contacts.k_contact[i].direction)
                    {
                        case VelkaData.direction.all: line = "0"; break;
                        case VelkaData.direction.x:   line = "1"; break;
                        case VelkaData.direction.y:   line = "2"; break;
                        case VelkaData.direction.z:   line = "3"; break;
                        default: throw new NotImplementedException("Wrong k_contact direction.");
                    }
                    lines.Add(line + Environment.NewLine);

                    // Both counts come before any ids, so a reader knows how many of the following
                    // lines belong to the slave and how many to the master.
                    line = VD.contacts.k_contact[i].slave.Count.ToString(); lines.Add(line + Environment.NewLine);
                    line = VD.contacts.k_contact[i].master.Count.ToString(); lines.Add(line + Environment.NewLine);

                    // The ids written are Item2 of each tuple, slave ids first and then master
                    // ids. The lambda reuses the captured line variable.
                    VD.contacts.k_contact[i].slave.ForEach(x =>
                    {
                        line = x.Item2.ToString(); lines.Add(line + Environment.NewLine);
                    });
                    VD.contacts.k_contact[i].master.ForEach(x =>
                    {
                        line = x.Item2.ToString(); lines.Add(line + Environment.NewLine);
                    });
                }

                if (lines != null && lines.Count > 0)
                    Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".CONT", lines));
            }
        }

        /// <summary>
        /// Writes the .CONT file from d_contact instead, using the same per-contact layout as
        /// CreateContFile. It returns without a file when the list is empty. It first expands each
        /// contact's macros into element or node ids, appending them to the contact's own
        /// collections.
        /// </summary>
        public void CreateContFile2(VelkaData VD, VelkaData.Task task, MinorTask.TaskInfo taskInfo)
        {
            if (!VD.contacts.d_contact.Any())
                return;

            // The first entry is the contact count, which matches the number of blocks appended in
            // the loop.
            List<string> lines = new(){ $"{VD.contacts.d_contact.Count}{Environment.NewLine}" };
            foreach (var c in VD.contacts.d_contact)
            {
                // Master macros expand to element ids. Each macro adds every id from firstElem
                // through lastElem inclusive, so a macro with firstElem 5 and lastElem 8 adds 5,
                // 6, 7 and 8. The macro type must match the master dimension, and solids (type 3)
                // throw.
                switch (c.masterMacroType)
                {
                    case 1:
                        if (c.masterDimension == 1)
                        {
                            if (c.masterMacros != null)
                            {
                                foreach (var m in c.masterMacros)
                                {
                                    // Both ends of the range are read before the loop, so i counts
                                    // up to n inclusive.
                                    int i = VD.mesh.mto.GetMacro1d((int)m).firstElem, n = VD.mesh.mto.GetMacro1d((int)m).lastElem;
                                    for (; i <= n; i++) 
                                        c.masterElements.Add((uint)i);
                                }
                            }
                        }
                        else
                            throw new NotImplementedException("not implemented");
                        break;
                    case 2:
                        if (c.masterDimension == 2)
                        {
                            if (c.masterMacros != null)
                            {
                                foreach (var m in c.masterMacros)
                                {
                                    int i = VD.mesh.mto.GetMacro2d((int)m).firstElem, n = VD.mesh.mto.GetMacro2d((int)m).lastElem;
                                    for (; i <= n; i++)
                                        c.masterElements.Add((uint)i);
                                }
                            }
                        }
                        else
                            throw new NotImplementedException("not implemented");
                        break;
                    case 3:
                        throw new NotImplementedException("solid contacts not implemented");
                    default:
                        throw new NotImplementedException("not implemented");
                }

                // Slave macros expand to node ids, not element ids. Type 0 keeps slaveElements as
                // already set. Types 1 and 2 require slaveDimension 0 and enumerate slaveMacros
                // without a null check, so that list must be set for them.
                switch (c.slaveMacroType)
                {
                    case 0:
                        break;
                    case 1:
                        if (c.slaveDimension == 0)
                        {
                            foreach (var m in c.slaveMacros)
                            {
                                int[] nodes = VD.mesh.GetMacro1dNodes((int)m);
                                for (int i = 0; i < nodes.Length; i++)
                                {
                                    int j = nodes[i];
                                    c.slaveElements.Add((uint)j);
                                }
                            }
                        }
                        else
                            throw new NotImplementedException("not implemented");
                        break;
                    case 2:
                        if (c.slaveDimension == 0)
                        {
                            foreach (var m in c.slaveMacros)
                            {
                                foreach (var mn in VD.mesh.GetMacro2dNodes((int)m))
                                    c.slaveElements.Add((uint)mn);
                            }
                        }
                        else
                            throw new NotImplementedException("not implemented");
                        break;
                    default:
                        throw new NotImplementedException("not implemented");
                }

                // Gathers every node of the master macros and drops those nodes from the slave
                // set, so no node ends up as both slave and master. For example, slave {3,4,7}
                // with master nodes {4,9} leaves {3,7}. This only happens when masterMacros is
                // set.
                HashSet<int> masterNodes = new HashSet<int>();
                if (c.masterMacros != null)
                {
                    if (c.masterMacroType == 2)
                    {
                        foreach (var m in c.masterMacros)
                            masterNodes.UnionWith(VD.mesh.GetMacro2dNodes((int)m));
                    }
                    else if (c.masterMacroType == 1)
                    {
                        foreach (var m in c.masterMacros)
                            masterNodes.UnionWith(VD.mesh.GetMacro1dNodes((int)m));
                    }

                    // The loop walks a sorted copy, because removing from slaveElements while
                    // enumerating it directly would throw.
                    foreach (var sn in new SortedSet<uint>(c.slaveElements))
                    {
                        if (masterNodes.Contains((int)sn))
                            c.slaveElements.Remove(sn);
                    }
                }

                // Each entry packs three newline-separated values: the constraint flag, the
                // dimension code and the master code. These match CreateContFile's codes for slave
                // 0 with master 1 (1, 0, 2) and with master 2 (1, 1, 1). Only a point slave is
                // accepted.
                if (c.slaveDimension == 0)
                {
                    if (c.masterDimension == 1)
                        lines.Add($"{1}{Environment.NewLine}{0}{Environment.NewLine}{2}{Environment.NewLine}");
                    else if (c.masterDimension == 2)
                        lines.Add($"{1}{Environment.NewLine}{1}{Environment.NewLine}{1}{Environment.NewLine}");
                    else
                        throw new NotImplementedException("Wrong d_contact dimensions.");
                }
                else
                    throw new NotImplementedException("Wrong d_contact dimensions.");

                // Method, gap and penalty stiffness fill the positions where CreateContFile writes
                // 24, 0 and 1e+9.
                lines.Add($"{c.method}{Environment.NewLine}");
                lines.Add($"{c.gap}{Environment.NewLine}");
                lines.Add($"{c.penaltyStiffness}{Environment.NewLine}");
                {
                    int direction;
                    switch (c.direction)
                    {
                        case VelkaData.direction.all: direction = 0; break;
                        case VelkaData.direction.x: direction = 1; break;
                        case VelkaData.direction.y: direction = 2; break;
                        case VelkaData.direction.z: direction = 3; break;
                        default: throw new NotImplementedException("Wrong k_contact direction.");
                    }
                    // The direction code gets a sign from positiveDirection, so y with
                    // positiveDirection false writes -2. The code for all is 0, so it stays 0
                    // either way.
                    lines.Add($"{(c.positiveDirection ? 1 : -1) * direction}{Environment.NewLine}");
                }
                // The counts are taken after the master nodes have been removed, so they match the
                // ids listed below.
                lines.Add($"{c.slaveElements.Count}{Environment.NewLine}");
                lines.Add($"{c.masterElements.Count}{Environment.NewLine}");
                foreach (var sn in c.slaveElements)
                    lines.Add($"{sn}{Environment.NewLine}");
                foreach (var mn in c.masterElements)
                    lines.Add($"{mn}{Environment.NewLine}");
            }

            if (lines.Any())
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".CONT", lines));
        }

        /// <summary>
        /// Writes the binary .EXM file for one analysis. The name is suffixed with the analysis id
        /// formatted by nDigitsFormat. A 16-int header comes first, followed by one run section per
        /// group of neglected masses. When nm is null, only the initial header is stored, zeros
        /// except header[15].
        /// </summary>
        public void CreateExmFile(VelkaData VD, VelkaData.ModalAnalysis.NeglectMasses nm, VelkaData.AnalysisTask task, MinorTask.TaskInfo taskInfo)
        {
            int i, n;
            int[] header = new int[16];

            // Only the last header slot is set before writing. The header array is then passed to
            // every WriteNodeRuns call and written again at the end.
            header[15] = 16; // length of header

            // The stream is disposed at the end of the method. The BinaryWriter is flushed before
            // ToArray, so buffered bytes are included.
            using var memoryStream = new System.IO.MemoryStream();
            var bw = new BinaryWriter(memoryStream);
            {
                SolverMc.Functions.Write(bw, header);

                if (nm != null)
                {
                    // Each tuple holds an id, a degree-of-freedom value and a direction mask. The
                    // direction mask comes from GetDirectionsInSbyte of the group item.
                    List<(int Id, int DegOfFree, sbyte Directions)> list = new List<(int Id, int DegOfFree, sbyte Directions)>();

                    if (nm.Nodes != null)
                    {
                        // Node groups already hold node ids, so their lists go to AddNodeRuns
                        // unchanged.
                        n = nm.Nodes.Count;
                        for (i = 0; i < n; i++)
                        {
                            sbyte dir = nm.Nodes[i].GetDirectionsInSbyte();
                            AddNodeRuns(list, nm.Nodes[i].List, dir);
                        }
                    }
                    if (nm.Lines != null)
                    {
                        // Line groups collect the nodes of all their lines, then sort and
                        // deduplicate them. A node shared by two lines, such as a common end node,
                        // appears once, and the ids reach AddNodeRuns in ascending order.
                        n = nm.Lines.Count;
                        for (i = 0; i < n; i++)
                        {
                            sbyte dir = nm.Lines[i].GetDirectionsInSbyte();
                            List<int> nodes = new List<int>();
                            foreach (var nl in nm.Lines[i].List) nodes.AddRange(VD.mesh.lin.GetNodesOnLine(nl));
                            nodes.Sort(); nodes = nodes.Distinct().ToList();
                            AddNodeRuns(list, nodes, dir);
                        }
                    }

                    // Writing the input into memory
                    WriteNodeRuns(bw, list, header, 0);


                    // Each group gets a fresh list, so every WriteNodeRuns call writes only its own group.
                    // The last argument selects the group slot: 0 nodes/lines, 1 supports, 2
                    // members, 3 surfaces, 4 solids.
                    list = new List<(int Id, int DegOfFree, sbyte Directions)>();
                    {
                        // Supports

                        if (nm.Supports_at_nodes != null)
                        {
                            // Support groups at nodes, lines and surfaces are merged into one
                            // list. That list is written as a single section.
                            n = nm.Supports_at_nodes.Count;
                            for (i = 0; i < n; i++)
                            {
                                sbyte dir = nm.Supports_at_nodes[i].GetDirectionsInSbyte();
                                AddNodeRuns(list, nm.Supports_at_nodes[i].List, dir);
                            }
                        }
                        if (nm.Supports_at_lines != null)
                        {
                            n = nm.Supports_at_lines.Count;
                            for (i = 0; i < n; i++)
                            {
                                sbyte dir = nm.Supports_at_lines[i].GetDirectionsInSbyte();
                                List<int> nodes = new List<int>();
                                foreach (var nl in nm.Supports_at_lines[i].List) nodes.AddRange(VD.mesh.lin.GetNodesOnLine(nl));
                                nodes.Sort(); nodes = nodes.Distinct().ToList();
                                AddNodeRuns(list, nodes, dir);
                            }
                        }
                        if (nm.Supports_at_surfaces != null)
                        {
                            n = nm.Supports_at_surfaces.Count;
                            for (i = 0; i < n; i++)
                            {
                                sbyte dir = nm.Supports_at_surfaces[i].GetDirectionsInSbyte();
                                List<int> nodes = new List<int>();
                                // Surface supports take the nodes of each 2D macro, with the same
                                // sort and deduplicate step as lines.
                                foreach (var nl in nm.Supports_at_surfaces[i].List) nodes.AddRange(VD.mesh.GetMacro2dNodes(nl));
                                nodes.Sort(); nodes = nodes.Distinct().ToList();
                                AddNodeRuns(list, nodes, dir);
                            }
                        }

                        // Writing the input into memory
                        WriteNodeRuns(bw, list, header, 1);
                    }


                    // Members
                    if (nm.Members != null)
                    {
                        // Members add the element range firstElem..lastElem of each macro1d entry,
                        // not the macro's nodes. They use the macro1d indexer directly rather than
                        // GetMacro1d.
                        list = new List<(int Id, int DegOfFree, sbyte Directions)>();

                        n = nm.Members.Count;
                        for (i = 0; i < n; i++)
                        {
                            sbyte dir = nm.Members[i].GetDirectionsInSbyte();
                            List<int> nodes = new List<int>();
                            foreach (var m in nm.Members[i].List)
                            {
                                int j1 = VD.mesh.mto.macro1d[m].firstElem, n1 = VD.mesh.mto.macro1d[m].lastElem;
                                for (; j1 <= n1; j1++) nodes.Add(j1);
                            }
                            nodes.Sort(); nodes = nodes.Distinct().ToList();
                            AddNodeRuns(list, nodes, dir);
                        }

                        // Writing the input into memory
                        WriteNodeRuns(bw, list, header, 2);
                    }

                    // Surfaces
                    if (nm.Surfaces != null)
                    {
                        // Surfaces and solids follow the member pattern, using the macro2d and
                        // macro3d element ranges.
                        list = new List<(int Id, int DegOfFree, sbyte Directions)>();

                        n = nm.Surfaces.Count;
                        for (i = 0; i < n; i++)
                        {
                            sbyte dir = nm.Surfaces[i].GetDirectionsInSbyte();
                            List<int> nodes = new List<int>();
                            foreach (var m in nm.Surfaces[i].List)
                            {
                                int j1 = VD.mesh.mto.macro2d[m].firstElem, n1 = VD.mesh.mto.macro2d[m].lastElem;
                                for (; j1 <= n1; j1++) nodes.Add(j1);
                            }
                            nodes.Sort(); nodes = nodes.Distinct().ToList();
                            AddNodeRuns(list, nodes, dir);
                        }

                        // Writing the input into memory
                        WriteNodeRuns(bw, list, header, 3);
                    }

                    // Solids
                    if (nm.Solids != null)
                    {
                        list = new List<(int Id, int DegOfFree, sbyte Directions)>();

                        n = nm.Solids.Count;
                        for (i = 0; i < n; i++)
                        {
                            sbyte dir = nm.Solids[i].GetDirectionsInSbyte();
                            List<int> nodes = new List<int>();
                            foreach (var m in nm.Solids[i].List)
                            {
                                int j1 = VD.mesh.mto.macro3d[m].firstElem, n1 = VD.mesh.mto.macro3d[m].lastElem;
                                for (; j1 <= n1; j1++) nodes.Add(j1);
                            }
                            nodes.Sort(); nodes = nodes.Distinct().ToList();
                            AddNodeRuns(list, nodes, dir);
                        }

                        // Writing the input into memory
                        WriteNodeRuns(bw, list, header, 4);
                    }

                    // Rewinds and overwrites the placeholder header with the array as it stands
                    // after all sections. The stream position is left after the header, but
                    // ToArray still returns the whole buffer.
                    memoryStream.Position = 0;
                    SolverMc.Functions.Write(bw, header);
                }

                bw.Flush();
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".EXM" + task.analysis.id.ToString(taskInfo.nDigitsFormat), memoryStream.ToArray()));
            }
        }

        /// <summary>
        /// The .NXL and .REZ files are produced only for an analysis task (the case list of the
        /// NXL file is what the solver iterates nonlinearly).
        /// </summary>
        public void CreateSprutFiles(VelkaData VD, List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo)
        {
            if(taskInfo.task == e_task.Analysis)
            {
                CreateNxlFile(VD, tasks, taskInfo);

                CreateRezFile(VD, taskInfo);
            }
        }

        /// <summary>
        /// Writes the binary .REZ file with a 64-long header. Slot 0 holds the header length and
        /// slot 1 the version constant. Slots 2 to 7 hold the stream offset where each of the six
        /// sections begins. The header is written first as a placeholder, so the offsets recorded
        /// later point past it.
        /// </summary>
        public void CreateRezFile(VelkaData VD, MinorTask.TaskInfo taskInfo)
        {
            int h = 0, i;

            const long rezHeaderVersion = 20200114;
            const int headerLength = 64;
            long[] header = new long[headerLength];
            header[h++] = headerLength;
            header[h++] = rezHeaderVersion;

            using var memoryStream = new System.IO.MemoryStream();
            var bw = new BinaryWriter(memoryStream);
            {
                SolverMc.Functions.Write(bw, header);

                // list of 1D lines
                header[h++] = memoryStream.Position;
                // One row per macro1d entry, in the order of the dictionary keys. Each row has the
                // five values declared just below.
                int n = VD.mesh.mto.macro1d.Count;
                bw.Write(2); // list; element for hipersurfaces
                bw.Write(n);
                bw.Write(5); // .rez entries number
                int[] macro1dKeys = VD.mesh.mto.macro1d.Keys.ToArray();
                for (i = 0; i < n; i++)
                {
                    // A row is filled only when the line has sprut data and is either an active
                    // member or create_cuts_on_deactivated_members is set. Otherwise it is all
                    // zeros.
                    if (VD.sprut.memberIds.TryGetValue(macro1dKeys[i], out int index) && 
                        (VD.sprut.create_cuts_on_deactivated_members || VD.members.memberIds.ContainsKey(macro1dKeys[i])))
                    {
                        // Indices are shifted by one, so a stored index 0 is written as 1, and 0
                        // stays free for the all-zero rows written in the else branch.
                        bw.Write(VD.sprut.member[index].regular_division + 1);
                        bw.Write(VD.sprut.member[index].single_cuts_I + 1);
                        bw.Write(VD.sprut.member[index].single_cuts_II + 1);
                        bw.Write(VD.sprut.member[index].single_cuts_III + 1);
                        bw.Write(VD.sprut.member[index].single_cuts_IV + 1);
                    }
                    else
                    {
                        bw.Write(0);
                        bw.Write(0);
                        bw.Write(0);
                        bw.Write(0);
                        bw.Write(0);
                    }
                }

                // list of subdivisions
                header[h++] = memoryStream.Position;
                // Regular divisions are written as a flat list with one value per entry.
                n = VD.sprut.regular_division.Count();
                bw.Write(2); // list; element for hipersurfaces
                bw.Write(n);
                bw.Write(1); // .rez entries number = 1 (double elements per .rez entry)
                for (i = 0; i < n; i++) bw.Write(VD.sprut.regular_division[i]);
                
                // list of nonuniform divisions I
                header[h++] = memoryStream.Position;
                
                // Each of the four cut lists writes its entry count, then for every entry its
                // length followed by its values. This lets a reader step through entries of
                // different sizes.
                n = VD.sprut.single_cuts_I.Count();
                bw.Write(1); // list
                bw.Write(n);
                for (i = 0; i < n; i++)
                {
                    bw.Write(VD.sprut.single_cuts_I[i].Length);
                    SolverMc.Functions.Write(bw, VD.sprut.single_cuts_I[i]);
                }
                
                // list of nonuniform divisions II
                header[h++] = memoryStream.Position;
                
                n = VD.sprut.single_cuts_II.Count();
                bw.Write(1); // list
                bw.Write(n);
                for (i = 0; i < n; i++)
                {
                    bw.Write(VD.sprut.single_cuts_II[i].Length);
                    SolverMc.Functions.Write(bw, VD.sprut.single_cuts_II[i]);
                }
                
                // list of nonuniform divisions III
                header[h++] = memoryStream.Position;
                
                n = VD.sprut.single_cuts_III.Count();
                bw.Write(1); // list
                bw.Write(n);
                for (i = 0; i < n; i++)
                {
                    bw.Write(VD.sprut.single_cuts_III[i].Length);
                    SolverMc.Functions.Write(bw, VD.sprut.single_cuts_III[i]);
                }
                
                // list of nonuniform divisions IV
                header[h++] = memoryStream.Position;
                
                n = VD.sprut.single_cuts_IV.Count();
                bw.Write(1); // list
                bw.Write(n);
                for (i = 0; i < n; i++)
                {
                    bw.Write(VD.sprut.single_cuts_IV[i].Length);
                    SolverMc.Functions.Write(bw, VD.sprut.single_cuts_IV[i]);
                }

                // finish
                memoryStream.Position = 0;
                // Rewrites the header with the eight filled slots, h having reached 8. The
                // remaining slots stay zero.
                SolverMc.Functions.Write(bw, header);

                bw.Flush();
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".REZ", memoryStream.ToArray()));
            }
        }

        /// <summary>
        /// Writes the same header layout under a different version constant, to .REZ_OLD. It uses
        /// three values per member instead of five, and always writes section II as an empty list.
        /// </summary>
        public void CreateRezFileOld(VelkaData VD, MinorTask.TaskInfo taskInfo)
        {
            int h = 0, i;
            int n, j;

            const long rezHeaderVersion = 20180221;
            const int headerLength = 64;
            long[] header = new long[headerLength];
            header[h++] = headerLength;
            header[h++] = rezHeaderVersion;

            using var memoryStream = new System.IO.MemoryStream();
            var bw = new BinaryWriter(memoryStream);
            {
                SolverMc.Functions.Write(bw, header);

                // list of 1D elements
                header[h++] = memoryStream.Position;
                n = VD.members.member.Count();
                bw.Write(2); // list; element
                bw.Write(n);
                bw.Write(3); // .rez entries number
                // When the member and sprut member counts are equal, rows are paired by position.
                // Otherwise each member is looked up by its id, and a member without sprut data
                // gets three zeros.
                if (VD.members.member.Count == VD.sprut.member.Count())
                    for (i = 0; i < n; i++)
                    {
                    bw.Write(VD.sprut.member[i].regular_division + 1);
                    bw.Write(VD.sprut.member[i].single_cuts_I + 1);
                    // The third value is always 1 for members that have sprut data.
                    bw.Write(1);
                    }
                else
                    for (i = 0; i < n; i++)
                    {
                        if (VD.sprut.memberIds.TryGetValue(VD.members.member[i].id, out j))
                        {
                            bw.Write(VD.sprut.member[j].regular_division + 1);
                            bw.Write(VD.sprut.member[j].single_cuts_I + 1);
                            bw.Write(1);
                        }
                        else
                        {
                            bw.Write(0);
                            bw.Write(0);
                            bw.Write(0);
                        }
                    }

                // list of subdivisions
                header[h++] = memoryStream.Position;
                n = VD.sprut.regular_division.Count();
                bw.Write(2); // list; element for hipersurfaces
                bw.Write(n);
                bw.Write(1); // .rez entry number = 1 (double element per .rez entry)
                for (i = 0; i < n; i++) bw.Write(VD.sprut.regular_division[i]);
                
                // list of nonuniform divisions I
                header[h++] = memoryStream.Position;
                
                n = VD.sprut.single_cuts_I.Count();
                bw.Write(1); // list
                bw.Write(n);
                for (i = 0; i < n; i++)
                {
                    bw.Write(VD.sprut.single_cuts_I[i].Length);
                    SolverMc.Functions.Write(bw, VD.sprut.single_cuts_I[i]);
                }
                
                // list of nonuniform divisions II
                header[h++] = memoryStream.Position;
                
                // Section II always has count 0. Sections III and IV and their header slots are
                // not written.
                n = 0;
                bw.Write(1); // list
                bw.Write(n);

                // finish
                memoryStream.Position = 0;
                SolverMc.Functions.Write(bw, header);

                bw.Flush();
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".REZ_OLD", memoryStream.ToArray()));
            }
        }

        /// <summary>
        /// Writes the binary .FUN file. It writes the count twice, then for each function a 1-based
        /// tag, the node count and the node x/y pairs as doubles. There is no file when no
        /// functions exist.
        /// </summary>
        public void CreateFunFile(VelkaData VD, MinorTask.TaskInfo taskInfo)
        {
            int n = VD.functions.function.Count;
            if (n == 0) return;

            using var memoryStream = new System.IO.MemoryStream();
            var bw = new BinaryWriter(memoryStream);
            {
                bw.Write(n);
                bw.Write(n);
                for (int i = 0; i < n; i++)
                {
                    bw.Write(i + 1);
                    int nn = VD.functions.function[i].nodes.Count;
                    bw.Write(nn);
                    for (int j = 0; j < nn; j++)
                    {
                        bw.Write((double)VD.functions.function[i].nodes[j].x);
                        bw.Write((double)VD.functions.function[i].nodes[j].y);
                    }
                }
                bw.Flush();
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".FUN", memoryStream.ToArray()));
            }
        }

        /// <summary>
        /// Reads a file in CreateFunFile's layout into a map from tag to x/y pairs. It returns
        /// false, with dic null, when the file is missing, its size is not positive, or the first
        /// count is not positive.
        /// </summary>
        public static bool ReadFunFile(string path, out Dictionary<int, List<(double, double)>> dic)
        {
            dic = null;
            if (File.Exists(path) && SolverMc.Mlink.GetFileSize(path) > 0)
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader reader = new BinaryReader(fs))
                    {
                        int n = reader.ReadInt32();
                        // The second count is read only to move past it. CreateFunFile writes the
                        // same count twice.
                        int y = reader.ReadInt32();

                        if (n > 0) dic = new Dictionary<int, List<(double, double)>>(n);

                        for (int i = 0; i < n; i++)
                        {
                            int tag = reader.ReadInt32();
                            int ny = reader.ReadInt32();
                            List<(double, double)> xy = new List<(double, double)>(ny);
                            for (int j = 0; j < ny; j++)
                            {
                                double x = reader.ReadDouble();
                                double z = reader.ReadDouble();
                                xy.Add((x, z));
                            }
                            // A duplicate tag makes Dictionary.Add throw.
                            dic.Add(tag, xy);
                        }
                    }
                }
            }
            return dic != null;
        }

        /// <summary>
        /// Writes the binary .FUNX file. It holds the functions in VD plus at most one extra
        /// function, taken from a nonlinear time-dependent setting of the first task. The same
        /// bytes are then also stored under one name per analysis. tasks must hold at least one
        /// element, because tasks[0] is read.
        /// </summary>
        public void CreateFunXFile(VelkaData VD, List<VelkaData.Task> tasks, MinorTask.TaskInfo taskInfo)
        {
            int n = VD.functions.function.Count;
            List<VelkaData.Function> add_f = new List<VelkaData.Function>();

            if (tasks[0] is VelkaData.AnalysisTask t1)
            {
                if (t1.analysis.timeDependent?.typ == VelkaData.TimeDependent.e_type.nonlinear)
                {
                    // The function is deep-cloned before scaling, so the analysis keeps its own
                    // copy unscaled. y is divided by 24*60*60 = 86400, so a y of 86400 becomes 1.
                    VelkaData.Function f = VelkaData.DeepClone(t1.analysis.timeDependent.function);
                    f.ScaleY(1.0 / (24 * 60 * 60));
                    add_f.Add(f);
                }
            }

            // Extra functions follow those in VD. With three VD functions, the added one gets tag
            // 4.
            n += add_f.Count;
            if (n == 0) return; // no FUNITION

            using var memoryStream = new System.IO.MemoryStream();
            var bw = new BinaryWriter(memoryStream);
            {
                int[] header = new int[64];

                int d = 20210318;

                // Header slots hold the model, the dimension and the counts of nodes and of 1D, 2D
                // and 3D elements. Slots 20 and 23 hold the function count and slot 55 holds the
                // header length 64. Slot 22 starts as -1 and is set to the data offset after the
                // header is written.
                header[0] = 571;
                header[11] = d;
                header[1] = (int)VD.globalStructureSettings.model;
                header[2] = VD.globalStructureSettings.GetDimension();
                header[4] = VD.mesh.xyz.count;
                header[5] = VD.mesh.elem1d.count;
                header[6] = VD.mesh.elem2d.count;
                header[7] = VD.mesh.elem3d.count;
                header[20] = n;
                header[22] = -1;
                header[23] = n;
                header[55] = 64;

                // The stream is still empty, so the placeholder header lands at offset 0.
                bw.Seek(0, SeekOrigin.Begin);
                SolverMc.Functions.Write(bw, header);

                // The checked cast throws OverflowException rather than storing a wrapped offset
                // if the position exceeds int.MaxValue.
                header[22] = checked((int)bw.BaseStream.Position);
                int funitionLength, i, j, ni;
                for (int m = 0; m < n; m++)
                {
                    // The index m runs over VD functions first, then over add_f, with m shifted by
                    // the VD count.
                    VelkaData.Function f = m < VD.functions.function.Count ? VD.functions.function[m] : add_f[m - VD.functions.function.Count];
                    bw.Write(m + 1);
                    funitionLength = f.nodes.Count;
                    bw.Write(funitionLength);
                    // Each record holds the tag, node count, function type and five zero ints,
                    // then the x/y pairs as doubles, then each interval as an int. The interval
                    // count itself is not written.
                    bw.Write((int)f.fType);
                    for (i = 0; i < 5; i++) bw.Write(0); // 5 reserved values

                    for (j = 0; j < funitionLength; j++)
                    {
                        bw.Write((double)f.nodes[j].x);
                        bw.Write((double)f.nodes[j].y);
                    }
                    ni = f.intervals.Count;
                    for (int k = 0; k < ni; k++) bw.Write((int)f.intervals[k]);
                }
                // Overwrites the header at offset 0, so slot 22 now carries the real start of the
                // function records.
                SolverMc.Functions.WriteToPos(bw, 0, header); // write correct header at the start of the .funx file

                bw.Flush();
                Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".FUNX", memoryStream.ToArray()));

                // Every task that has an analysis id gets its own copy, named .FUNX plus the id
                // formatted with nDigitsFormat. Tasks without an analysis id are skipped.
                foreach (var task in tasks)
                {
                    var aId = task.GetAnalysisId();
                    if (aId != null)
                        Files.AddFile(new SolverMc.FilesMy.File(taskInfo.name + ".FUNX" + aId.Value.ToString(taskInfo.nDigitsFormat), memoryStream.ToArray()));
                }
            }
        }
    }
}
