// Stand-in for the native Fortran solver library For.dll / For64.dll that Solver.exe (034/035) calls
// through P/Invoke (Solver.exe.config maps both names to libForSolver.so; SolverM's worker loads the copy
// named For64.dll). The real library loads the
// engine DLL it is named (NEXX64.DLL, SPRUT64.DLL, ...) and runs it; this one runs a plain
// incremental-iterative calculation of the project in the working folder it is given (else in the
// current folder) and reports it through the
// same callbacks: texts, progress, the iterations of each load increment, a log line and the end.
// Read from <project>.PRO: NINCR (load increments, default 1) and MAXITER (iterations per increment,
// default 10). The deformation of each increment approaches i/NINCR * 0.01 m, halving the error in
// every iteration, until the error is below 0.1 % of it or MAXITER is reached. Between iterations
// the module asks for the state of the calculation; the answer (Cancel) 1 stops the run, 2 and 3
// complete the increment. After SetNoSendData(1) no texts or graph points are sent.
// At its end it leaves, for each analysis of CASE in the .PRO, a result file <project>.RO<number,
// NDIGITS digits> of the mesh in <project>.XYZ: the deformation reached, uz = -u times the node's distance from the first node over the
// largest such distance (the result format of SolverM's ResultsWriter, 6 values a node).
// With WRITEMAT in the .PRO (a substructure analysis: WRITEMAT = MKL, ONLY) it also leaves the stiffness matrix
// <project>.EEX_K0 that SolverM condenses (VelkaData.Substructure.TryCreateSubstructure reads its layout): each 1D
// element of <project>.E1D joins each of the 6 degrees of freedom of its two nodes by a spring 1/length. It is
// not the real element stiffness.
#include <map>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <strings.h>
#include <string>
#include <vector>
#include <cmath>

#pragma pack(push, 1)
struct DATA_EVENT
{
    int32_t Type, Short1, Short2, Short3;
    int64_t Long1, Long2;
    int32_t Cancel, Status, MessageId, Reserve;
    double Value, PercentForce;
    int32_t Message1Length, Message2Length;
    char Message1[1024], Message2[1024];
    uint64_t CheckAlignment;
};
#pragma pack(pop)

typedef void (*PAGE_CALC)(DATA_EVENT*);

enum
{
    eLightButton = 0, eSetText = 1, eKonec3 = 5, eSetProgress1 = 11, eGetStateCalculation = 12,
    eGetText = 14, eGetName = 15, eAddPointToGraf2long = 18, eWriteTextToLOG = 21, eSM_GetCaller = 25
};

static int64_t no_send_data = 0;

static DATA_EVENT& NewEvent(DATA_EVENT& e, int type, const char* message1 = "")
{
    memset(&e, 0, sizeof(e));
    e.Type = type;
    snprintf(e.Message1, sizeof(e.Message1), "%s", message1);
    e.Message1Length = (int32_t)strlen(e.Message1);
    e.CheckAlignment = ~0ULL;
    return e;
}

static int ReadPro(const std::string& project, const char* key, int default_value)
{
    FILE* f = fopen((project + ".PRO").c_str(), "r");
    if (!f)
        return default_value;
    char line[1024];
    int value = default_value;
    size_t length = strlen(key);
    while (fgets(line, sizeof(line), f))
    {
        char* p = line;
        while (*p == ' ' || *p == '\t')
            p++;
        if (strncasecmp(p, key, length) != 0)
            continue;
        p += length;
        while (*p == ' ' || *p == '\t')
            p++;
        if (*p == '=')
            value = atoi(p + 1);
    }
    fclose(f);
    return value;
}

// The numbers after "KEY =" in the .PRO (a list: "CASE = 1, 2, 3").
static std::vector<int> ReadProList(const std::string& project, const char* key)
{
    std::vector<int> values;
    FILE* f = fopen((project + ".PRO").c_str(), "r");
    if (!f)
        return values;
    char line[4096];
    size_t length = strlen(key);
    while (fgets(line, sizeof(line), f))
    {
        char* p = line;
        while (*p == ' ' || *p == '\t')
            p++;
        if (strncasecmp(p, key, length) != 0)
            continue;
        p += length;
        while (*p == ' ' || *p == '\t')
            p++;
        if (*p++ != '=')
            continue;
        for (char* end; ; p = end + strspn(end, ", \t"))
        {
            long v = strtol(p, &end, 10);
            if (end == p)
                break;
            values.push_back((int)v);
        }
    }
    fclose(f);
    return values;
}

// The values of a binary file of one type (the node coordinates of .XYZ, the node numbers of .E1D); none when it is missing.
template <typename T> static std::vector<T> ReadValues(const std::string& path)
{
    std::vector<T> values;
    if (FILE* f = fopen(path.c_str(), "rb"))
    {
        for (T value; fread(&value, sizeof(value), 1, f) == 1;)
            values.push_back(value);
        fclose(f);
    }
    return values;
}

static void WriteResults(const std::string& project, double u)
{
    std::vector<double> xyz = ReadValues<double>(project + ".XYZ");
    size_t nodes = xyz.size() / 3;
    if (nodes == 0)
        return;
    std::vector<double> distance(nodes);
    double largest = 0;
    for (size_t i = 0; i < nodes; i++)
    {
        distance[i] = sqrt(pow(xyz[3 * i] - xyz[0], 2) + pow(xyz[3 * i + 1] - xyz[1], 2) + pow(xyz[3 * i + 2] - xyz[2], 2));
        largest = distance[i] > largest ? distance[i] : largest;
    }
    const int jf = 6;
    std::vector<float> def(nodes * jf, 0.0f);
    for (size_t i = 0; i < nodes; i++)
        def[i * jf + 2] = (float)(largest > 0 ? -u * distance[i] / largest : 0);
    int digits = ReadPro(project, "NDIGITS", 0);
    std::vector<int> model = ReadProList(project, "MODEL");
    for (int number : ReadProList(project, "CASE"))
    {
        int header[256] = { 0 };
        for (int slot : { 116, 119, 117, 151, 157, 161, 164, 171, 172, 173, 174, 47 })
            header[slot - 1] = -1;
        header[0] = 601;
        header[1] = model.empty() ? 0 : model[0];
        header[2] = 3;
        header[3] = header[250] = jf;
        header[4] = (int)nodes;
        header[111] = number;
        header[50] = 1;
        header[115] = sizeof(header);
        char name[64];
        snprintf(name, sizeof(name), ".RO%0*d", digits, number);
        if (FILE* f = fopen((project + name).c_str(), "wb"))
        {
            fwrite(header, sizeof(int), 256, f);
            fwrite(def.data(), sizeof(float), def.size(), f);
            fclose(f);
        }
    }
}

// <project>.EEX_K0: int dof 6, MTYPE 2, N, NNZ, the one-based IA[N + 1] and JA[NNZ] of the upper triangle, the doubles A[NNZ].
static void WriteMatrix(const std::string& project)
{
    std::vector<double> xyz = ReadValues<double>(project + ".XYZ");
    std::vector<int> beams = ReadValues<int>(project + ".E1D");
    const int dof = 6;
    int n = (int)(xyz.size() / 3) * dof;
    std::vector<std::map<int, double>> rows(n);
    for (int i = 0; i < n; i++)
        rows[i][i] = 0;
    for (size_t e = 0; e + 1 < beams.size(); e += 2)
    {
        int a = beams[e] - 1, b = beams[e + 1] - 1;
        if (a < 0 || b < 0 || (a + 1) * dof > n || (b + 1) * dof > n || a == b)
            continue;
        double length = sqrt(pow(xyz[3 * b] - xyz[3 * a], 2) + pow(xyz[3 * b + 1] - xyz[3 * a + 1], 2) + pow(xyz[3 * b + 2] - xyz[3 * a + 2], 2));
        if (length <= 0)
            continue;
        for (int d = 0; d < dof; d++)
        {
            int ra = a * dof + d, rb = b * dof + d;
            rows[ra][ra] += 1 / length;
            rows[rb][rb] += 1 / length;
            rows[ra < rb ? ra : rb][ra < rb ? rb : ra] -= 1 / length;
        }
    }
    std::vector<int> ia(1, 1), ja;
    std::vector<double> a;
    for (auto& row : rows)
    {
        for (auto& entry : row)
        {
            ja.push_back(entry.first + 1);
            a.push_back(entry.second);
        }
        ia.push_back((int)ja.size() + 1);
    }
    if (FILE* f = fopen((project + ".EEX_K0").c_str(), "wb"))
    {
        int header[4] = { dof, 2, n, (int)ja.size() };
        fwrite(header, sizeof(int), 4, f);
        fwrite(ia.data(), sizeof(int), ia.size(), f);
        fwrite(ja.data(), sizeof(int), ja.size(), f);
        fwrite(a.data(), sizeof(double), a.size(), f);
        fclose(f);
    }
}

// The project's path: the name in the working folder, when one is given.
static std::string Project(const char* pracovni_adresar, const char* projekt)
{
    std::string folder = pracovni_adresar ? pracovni_adresar : "";
    if (!folder.empty() && folder.back() != '/' && folder.back() != '\\')
        folder += '/';
    return folder + projekt;
}

static int Run(PAGE_CALC page_calc, const char* dll, const char* funkce, const char* projekt, int sm_caller)
{
    DATA_EVENT e;
    page_calc(&NewEvent(e, eSM_GetCaller));
    NewEvent(e, eLightButton).Short1 = 1;
    page_calc(&e);
    NewEvent(e, eGetText).MessageId = 20104;
    page_calc(&e);
    std::string title = std::string(e.Message1) + " - " + dll + " " + funkce;
    page_calc(&NewEvent(e, eGetName));
    std::string name = e.Message1;
    if (!no_send_data)
    {
        NewEvent(e, eSetText, (title + ": " + name).c_str());
        e.Short1 = e.Short2 = 1;
        page_calc(&e);
    }

    int nincr = ReadPro(projekt, "NINCR", 1), maxiter = ReadPro(projekt, "MAXITER", 10), status = 0, incr;
    double u = 0;
    for (incr = 1; incr <= nincr && status == 0; incr++)
    {
        double target = 0.01 * incr / nincr;
        u = 0.01 * (incr - 1) / nincr;
        for (int iter = 1; iter <= maxiter; iter++)
        {
            page_calc(&NewEvent(e, eGetStateCalculation));
            if (e.Cancel == 1)
                status = 1;
            if (e.Cancel != 0)
                break;
            u += (target - u) / 2;
            bool converged = (target - u) < 0.001 * target;
            NewEvent(e, eAddPointToGraf2long);
            e.Long1 = incr;
            e.Long2 = iter;
            e.Short3 = 1;
            e.Value = -u;
            e.PercentForce = (double)incr / nincr;
            e.Status = converged || iter == maxiter;
            if (!no_send_data)
                page_calc(&e);
            if (converged)
                break;
        }
        NewEvent(e, eSetProgress1);
        e.Short1 = 100;
        e.Short2 = 100 * incr / nincr;
        page_calc(&e);
    }

    char text[256];
    snprintf(text, sizeof(text), "%s: %d of %d increments, caller %d", funkce, incr - 1, nincr, sm_caller);
    page_calc(&NewEvent(e, eWriteTextToLOG, text));
    NewEvent(e, eKonec3);
    e.Short1 = status;
    e.Short2 = incr - 1;
    page_calc(&e);
    WriteResults(projekt, u);
    if (ReadPro(projekt, "WRITEMAT", -1) != -1)
        WriteMatrix(projekt);
    return 0;
}

extern "C"
{
    int CallFunctionFromDLL(PAGE_CALC page_calc, const char* dll, const char* funkce, const char* projekt, const char* pracovni_adresar,
        const char* par_lang, int64_t hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase,
        int NoDlg, int rfem_iComb, int sm_caller)
    {
        return Run(page_calc, dll, funkce, Project(pracovni_adresar, projekt).c_str(), sm_caller);
    }

    int CallFunctionFromDLL_SOILIN(PAGE_CALC page_calc, const char* dll, const char* funkce, const char* projekt, const char* pracovni_adresar,
        int iter, const char* par_lang, int64_t hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase,
        int NoDlg, int rfem_iComb, int sm_caller)
    {
        return Run(page_calc, dll, funkce, Project(pracovni_adresar, projekt).c_str(), sm_caller);
    }

    int CallFunctionFromDLL_NEPR(PAGE_CALC page_calc, const char* dll, const char* funkce, const char* projekt, const char* par_lang,
        int64_t hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb,
        int sm_caller)
    {
        return Run(page_calc, dll, funkce, projekt, sm_caller);
    }

    // Pardiso's estimate of the memory (bytes) for the factor of the symmetric matrix in the one-based compressed rows
    // ia/ja (upper triangle), which SolverM asks before an analysis: without a reordering the factor fills the envelope
    // of the matrix, each column from its first row with an entry down to the diagonal, 8 bytes an entry.
    int64_t GET_PARDISO_SIZE(int* mtype, int* n, const int* ia, const int* ja, int* cores)
    {
        std::vector<int> first(*n + 1);
        for (int j = 1; j <= *n; j++)
            first[j] = j;
        for (int i = 1; i <= *n; i++)
            for (int k = ia[i - 1]; k < ia[i]; k++)
                if (i < first[ja[k - 1]])
                    first[ja[k - 1]] = i;
        int64_t entries = 0;
        for (int j = 1; j <= *n; j++)
            entries += j - first[j] + 1;
        return 8 * entries;
    }

    int FreeLibraryDLL()
    {
        return 0;
    }

    void SetNoSendData(int64_t no_dlg)
    {
        no_send_data = no_dlg;
    }

    int VpisC(int radek, int sloupec, const char* text)
    {
        return 0;
    }

    int SET_HWND(int64_t hwnd_rfem)
    {
        return 0;
    }
}
