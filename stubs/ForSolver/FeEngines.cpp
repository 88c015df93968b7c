// Stand-in for the native FE engines of the calculation manager SolverM (115), built into the same library as the
// Fortran solver stand-in and copied beside SolverM under each engine's name:
// - GenX.dll, the mesh generator (_MeshGenerationW): the nodes, lines and 1D macros of <name>.GEO become the mesh,
//   one finite element between each two neighbouring nodes of a macro's line: <name>.XYZ (x y z doubles a node, the
//   nodes in the order of their numbers), <name>.E1D (two int node numbers an element), <name>.MTO (a line a macro:
//   macro, member, line, first and last element, B), <name>.LIN (a line a geometric line: LI, its number, its nodes)
//   and <name>.GINX in the folder above, the root working folder: the integration data of nodes integrated into
//   elements (none here);
// - FemTors64.dll, the section calculation (FemTorsW): the area, the moments of inertia about the centroid, the
//   centroid and the principal angle of the polygon of the nodes of <name>.GEO, in the section info of <name>.CSCHARB,
//   the section's mesh of those nodes in <name>.XYZ and the area and outline of each of its surfaces in <name>.CS_R;
// - FemBaseSM.dll, the result store (FbNet_*, FbRes_*): the deformations of the result files <path>.<EXT><number>
//   that the solver stand-in writes (the result format of SolverM's ResultsWriter: 256 int header, the block of jf
//   floats a node at the byte offset DefTab), one analysis or a combination of several, each times its factor;
// - FemPnLin64.dll, the nonlinear and viscoelastic material library: its routines are present so that SolverM loads
//   it, and leave their outputs as the caller set them (no state values, no fitted chain, no laminate stiffness).
#include <cmath>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <dirent.h>
#include <map>
#include <sstream>
#include <string>
#include <vector>

// Wide strings of .NET (UTF-16) to the narrow paths of this system.
static std::string Narrow(const char16_t* s)
{
    std::string r;
    for (; s && *s; s++)
        r += (char)(*s < 128 ? *s : '?');
    return r;
}

static std::vector<std::vector<std::string>> ReadTokens(const std::string& file)
{
    std::vector<std::vector<std::string>> lines;
    FILE* f = fopen(file.c_str(), "r");
    if (!f)
        return lines;
    char buffer[4096];
    while (fgets(buffer, sizeof(buffer), f))
    {
        std::istringstream in(buffer);
        std::vector<std::string> tokens;
        for (std::string t; in >> t;)
            tokens.push_back(t);
        if (!tokens.empty())
            lines.push_back(tokens);
    }
    fclose(f);
    return lines;
}

struct Geometry
{
    std::map<int, std::vector<double>> nodes;     // by number: x y z
    std::map<int, std::vector<int>> lines;        // by number: its nodes
    std::vector<std::pair<int, int>> macros;      // member, line
    std::vector<std::vector<int>> surfaces;       // a section's surfaces: their boundary lines
};

// NODE <id> <x> <y> [<z>]; LINE|LINP <id> ... <nodes>; MACR <id> BEAM <line>; MACR <id> GEN <lines>.
static Geometry ReadGeo(const std::string& name)
{
    Geometry g;
    for (auto& t : ReadTokens(name + ".GEO"))
    {
        if (t[0] == "NODE" && t.size() >= 4 && t[2] != "DUPL")
            g.nodes[atoi(t[1].c_str())] = { atof(t[2].c_str()), atof(t[3].c_str()), t.size() > 4 ? atof(t[4].c_str()) : 0.0 };
        else if ((t[0] == "LINE" || t[0] == "LINP") && t.size() >= 4)
        {
            std::vector<int> nodes;
            for (size_t i = 2; i < t.size(); i++)
                if (t[i] == "USES")
                    nodes.clear();
                else if (isdigit((unsigned char)t[i][0]))
                    nodes.push_back(atoi(t[i].c_str()));
            g.lines[atoi(t[1].c_str())] = nodes;
        }
        else if (t[0] == "MACR" && t.size() >= 4 && t[2] == "BEAM")
            g.macros.push_back({ atoi(t[1].c_str()), atoi(t[3].c_str()) });
        else if (t[0] == "MACR" && t.size() >= 4 && t[2] == "GEN")
        {
            g.surfaces.emplace_back();
            for (size_t i = 3; i < t.size(); i++)
                g.surfaces.back().push_back(atoi(t[i].c_str()));
        }
    }
    return g;
}

extern "C" int _MeshGenerationW(const char16_t* file_path, int* err)
{
    std::string name = Narrow(file_path);
    Geometry g = ReadGeo(name);
    *err = 0;
    if (g.nodes.empty())
    {
        *err = 1;
        return 1;
    }
    std::map<int, int> number;
    FILE* xyz = fopen((name + ".XYZ").c_str(), "wb");
    for (auto& n : g.nodes)
    {
        number[n.first] = (int)number.size() + 1;
        fwrite(n.second.data(), sizeof(double), 3, xyz);
    }
    fclose(xyz);
    FILE* e1d = fopen((name + ".E1D").c_str(), "wb");
    FILE* mto = fopen((name + ".MTO").c_str(), "w");
    int element = 0, macro = 0;
    for (auto& m : g.macros)
    {
        std::vector<int>& nodes = g.lines[m.second];
        int first = element + 1;
        for (size_t i = 0; i + 1 < nodes.size(); i++)
        {
            int e[2] = { number[nodes[i]], number[nodes[i + 1]] };
            fwrite(e, sizeof(int), 2, e1d);
            element++;
        }
        fprintf(mto, "%d %d %d %d %d B\n", ++macro, m.first, m.second, first, element);
    }
    fclose(e1d);
    fclose(mto);
    FILE* lin = fopen((name + ".LIN").c_str(), "w");
    for (auto& l : g.lines)
    {
        fprintf(lin, "LI %d", l.first);
        for (int n : l.second)
            fprintf(lin, " %d", number[n]);
        fprintf(lin, "\n");
    }
    fclose(lin);
    // The integration data goes to the root working folder, above the mesh folder: SolverM reads it there.
    std::string folder = name.substr(0, name.find_last_of('/'));
    fclose(fopen((folder.substr(0, folder.find_last_of('/') + 1) + name.substr(folder.size() + 1) + ".GINX").c_str(), "wb"));
    return 0;
}

// Info of a section (100 values): 0 area, 1 Iy, 2 Iz, 3 Iyz about the centroid, 6 and 7 the centroid, 24 the angle of
// the principal axes. The file: the 100 values, the eccentricity (2) and the angle the section was turned by.
extern "C" void FemTorsW(const char16_t* name, double* prurez_info, double user_delta, int typ_prurezu, void* fibres, void* progress, int* err)
{
    std::string file = Narrow(name);
    Geometry g = ReadGeo(file);
    std::vector<std::vector<double>> p;
    for (auto& n : g.nodes)
        p.push_back(n.second);
    double a = 0, sy = 0, sz = 0, iyy = 0, izz = 0, iyz = 0;
    for (size_t i = 0; i < p.size(); i++)
    {
        double y0 = p[i][0], z0 = p[i][1], y1 = p[(i + 1) % p.size()][0], z1 = p[(i + 1) % p.size()][1], c = y0 * z1 - y1 * z0;
        a += c / 2;
        sy += (y0 + y1) * c / 6;
        sz += (z0 + z1) * c / 6;
        izz += (y0 * y0 + y0 * y1 + y1 * y1) * c / 12;
        iyy += (z0 * z0 + z0 * z1 + z1 * z1) * c / 12;
        iyz += (y0 * z1 + 2 * y0 * z0 + 2 * y1 * z1 + y1 * z0) * c / 24;
    }
    if (p.size() < 3 || a == 0)
    {
        *err = 1;
        return;
    }
    double info[100] = { 0 }, cy = sy / a, cz = sz / a;
    info[0] = std::fabs(a);
    info[1] = std::fabs(iyy - a * cz * cz);
    info[2] = std::fabs(izz - a * cy * cy);
    info[3] = (iyz - a * cy * cz) * (a < 0 ? -1 : 1);
    info[6] = cy;
    info[7] = cz;
    info[24] = 0.5 * std::atan2(-2 * info[3], info[1] - info[2]);
    if (prurez_info)
        memcpy(prurez_info, info, sizeof(info));
    // The mesh of the section (no inner nodes here): its nodes (y z 0) in the order of their numbers.
    FILE* xyz = fopen((file + ".XYZ").c_str(), "wb");
    for (auto& n : p)
        fwrite(n.data(), sizeof(double), 3, xyz);
    fclose(xyz);
    // The area and the outline (drying perimeter) of each surface, its lines' nodes taken in turn; no openings.
    int count = (int)g.surfaces.size();
    std::vector<double> areas, perimeters, inner(count, 0.0);
    for (auto& lines : g.surfaces)
    {
        std::vector<int> ring;
        for (int l : lines)
            for (int n : g.lines[l])
                if (ring.empty() || (ring.back() != n && ring.front() != n))
                    ring.push_back(n);
        double area = 0, length = 0;
        for (size_t i = 0; i < ring.size(); i++)
        {
            std::vector<double>&u = g.nodes[ring[i]], &v = g.nodes[ring[(i + 1) % ring.size()]];
            area += (u[0] * v[1] - v[0] * u[1]) / 2;
            length += std::hypot(v[0] - u[0], v[1] - u[1]);
        }
        areas.push_back(std::fabs(area));
        perimeters.push_back(length);
    }
    FILE* r = fopen((file + ".CS_R").c_str(), "wb");
    fwrite(&count, sizeof(int), 1, r);
    fwrite(areas.data(), sizeof(double), count, r);
    fwrite(perimeters.data(), sizeof(double), count, r);
    fwrite(inner.data(), sizeof(double), count, r);
    fclose(r);
    double tail[3] = { 0, 0, 0 };
    FILE* f = fopen((file + ".CSCHARB").c_str(), "wb");
    fwrite(info, sizeof(double), 100, f);
    fwrite(tail, sizeof(double), 3, f);
    fclose(f);
    *err = 0;
}

// The result store.
struct Results
{
    int jf = 0, nodes = 0;
    std::vector<int> header;
    std::vector<float> def;  // jf values a node
};

static const char* Extension(int type)
{
    switch (type)
    {
    case 1: return "RO";
    case 2: return "RXC";
    case 3: return "RN";
    case 4: return "ROI";
    case 6: return "ROM";
    case 7: case 15: return "RM";
    case 8: return "RS";
    case 11: return "RT";
    case 16: return "RNC";
    case 17: return "RC";
    default: return "";
    }
}

static bool ReadResults(const std::string& file, Results& r)
{
    FILE* f = fopen(file.c_str(), "rb");
    if (!f)
        return false;
    r.header.assign(256, 0);
    bool ok = fread(r.header.data(), sizeof(int), 256, f) == 256;
    r.jf = r.header[3];
    r.nodes = r.header[4];
    if (ok && r.header[115] > 0 && r.jf > 0)
    {
        r.def.assign((size_t)r.jf * r.nodes, 0);
        fseek(f, r.header[115], SEEK_SET);
        ok = fread(r.def.data(), sizeof(float), r.def.size(), f) == r.def.size();
    }
    fclose(f);
    return ok;
}

static void WriteResults(const std::string& file, const Results& r)
{
    std::vector<int> header = r.header;
    header[115] = 256 * sizeof(int);
    FILE* f = fopen(file.c_str(), "wb");
    fwrite(header.data(), sizeof(int), 256, f);
    fwrite(r.def.data(), sizeof(float), r.def.size(), f);
    fclose(f);
}

// <path>.<EXT><digits> whose digits are the number.
static std::string FindResultFile(const std::string& path, int type, unsigned number)
{
    size_t slash = path.find_last_of('/');
    std::string folder = slash == std::string::npos ? "." : path.substr(0, slash), prefix = (slash == std::string::npos ? path : path.substr(slash + 1)) + "." + Extension(type);
    std::string found;
    if (DIR* d = opendir(folder.c_str()))
    {
        while (dirent* e = readdir(d))
        {
            std::string n = e->d_name;
            if (n.size() > prefix.size() && n.compare(0, prefix.size(), prefix) == 0 && n.find_first_not_of("0123456789", prefix.size()) == std::string::npos
                && (unsigned)atoi(n.c_str() + prefix.size()) == number)
                found = folder + "/" + n;
        }
        closedir(d);
    }
    return found;
}

// The sum of the results of the analyses, each times its factor.
static bool Combine(const std::string& path, unsigned count, const uint8_t* types, const unsigned* numbers, const double* coefficients, Results& sum)
{
    for (unsigned i = 0; i < count; i++)
    {
        Results r;
        if (!ReadResults(FindResultFile(path, types[i], numbers[i]), r))
            return false;
        if (i == 0)
        {
            sum = r;
            for (float& v : sum.def)
                v = 0;
        }
        for (size_t k = 0; k < sum.def.size() && k < r.def.size(); k++)
            sum.def[k] += (float)(coefficients[i] * r.def[k]);
    }
    return count > 0;
}

struct Net
{
    std::string path;
};

struct Res
{
    Net* net;
    std::vector<uint8_t> types;
    std::vector<unsigned> numbers;
    std::vector<double> coefficients;
    Results results;
    uint8_t group = 1, magnitude = 0;
    std::vector<float> buffer;
};

extern "C"
{
    Net* FbNet_Create(const char16_t* path, uint8_t plane)
    {
        return new Net{ Narrow(path) };
    }

    void FbNet_Destroy(Net* h)
    {
        delete h;
    }

    void FbNet_MakeOST(Net* h, unsigned count, const uint8_t* types, const unsigned* numbers, const double* coefficients)
    {
        Results sum;
        if (Combine(h->path, count, types, numbers, coefficients, sum))
            WriteResults(h->path + ".OST", sum);
    }

    void FbNet_SumFiles(const char16_t* path, const char16_t* ext, unsigned count, const uint8_t* types, const unsigned* numbers, const double* coefficients)
    {
        Results sum;
        if (Combine(Narrow(path), count, types, numbers, coefficients, sum))
            WriteResults(Narrow(path) + Narrow(ext), sum);
    }

    Res* FbRes_Create(Net* net, uint8_t axis_z_up)
    {
        return new Res{ net };
    }

    void FbRes_Destroy(Res* h)
    {
        delete h;
    }

    unsigned FbRes_GetNoResultComponents2(Res* h, uint8_t type, unsigned number)
    {
        return 1;
    }

    unsigned FbRes_GetNoResultComponents3(Res* h, uint8_t type, unsigned number, unsigned path)
    {
        return 1;
    }

    void FbRes_SetMaxCombi(Res* h, uint8_t max_combi)
    {
    }

    void FbRes_SetCombiRule(Res* h, unsigned combi, unsigned count, const uint8_t* types, const unsigned* numbers, const double* coefficients, const uint8_t* permanent, const unsigned* steps)
    {
        h->types.assign(types, types + count);
        h->numbers.assign(numbers, numbers + count);
        h->coefficients.assign(coefficients, coefficients + count);
    }

    // Returns 1 (an error) when a result file is missing. Type 2 with number 1 asks for the combination of SetCombiRule.
    uint8_t FbRes_SetRequestedResults3(Res* h, uint8_t type, unsigned number, unsigned step)
    {
        if (!(type == 2 && number == 1 && !h->types.empty()))
        {
            h->types = { type };
            h->numbers = { number };
            h->coefficients = { 1.0 };
        }
        return Combine(h->net->path, (unsigned)h->types.size(), h->types.data(), h->numbers.data(), h->coefficients.data(), h->results) ? 0 : 1;
    }

    uint8_t FbRes_SetRequestedResults2(Res* h, uint8_t type, unsigned number)
    {
        return FbRes_SetRequestedResults3(h, type, number, 1);
    }

    void FbRes_SetSelectionAllNode(Res* h, uint8_t select)
    {
    }

    void FbRes_SetActGroup4(Res* h, uint8_t dim, uint8_t group, uint8_t coord_system, uint8_t sum_def)
    {
        h->group = group;
    }

    void FbRes_SetActGroup3(Res* h, uint8_t dim, uint8_t group, uint8_t coord_system)
    {
        h->group = group;
    }

    void FbRes_SetActGroup2(Res* h, uint8_t dim, uint8_t group)
    {
        h->group = group;
    }

    void FbRes_SetActMagnitude(Res* h, uint8_t dim, uint8_t magnitude)
    {
        h->magnitude = magnitude;
    }

    // The values of the active magnitude of the deformation group, a node each, behind their count; the nodes of the
    // smallest and of the largest in ind_min and ind_max (counted from 1).
    float* FbRes_GetResult(Res* h, uint8_t dim, unsigned* ind_min, unsigned* ind_max, unsigned* count, uint8_t set_def_not_to_zero)
    {
        Results& r = h->results;
        unsigned n = h->group == 1 && h->magnitude < r.jf ? (unsigned)r.nodes : 0;
        h->buffer.assign(n + 1, 0);
        h->buffer[0] = (float)n;
        *ind_min = *ind_max = 0;
        for (unsigned i = 0; i < n; i++)
        {
            float v = h->buffer[i + 1] = r.def[(size_t)i * r.jf + h->magnitude];
            if (*ind_min == 0 || v < h->buffer[*ind_min])
                *ind_min = i + 1;
            if (*ind_max == 0 || v > h->buffer[*ind_max])
                *ind_max = i + 1;
        }
        *count = n;
        return h->buffer.data();
    }
}

// FemPnLin64.dll: called with the C calling convention, so the arguments the caller pushes need not be named here.
extern "C"
{
    void FITTING_ISO_VISCO_ELASTIC() {}
    void GET_NUMBER_STATE_VALUE_BY_MATERIAL_TYPE() {}
    void F_LAMINATE_C_TOTAL_ORTHO() {}
    void F_LAMINATE_SIGMA_UNIT() {}
    void F_LAMINATE_SIGMA_UNIT_IP() {}
}
