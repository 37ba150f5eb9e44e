/* Stand-in for a2lparser.dll, the native A2L reader, which can't be had here (see README.md).
 * Mono loads it as liba2lparser.so. It exports the functions that A2LParserDllEntry.cs declares,
 * parses the A2L text of the file given to ReadA2lFile and hands the items back in the Pack=1
 * records of Elf.cs (bool fields are 4-byte ints, strings fixed NUL-padded byte arrays). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#pragma pack(push, 1)
typedef struct { char Attribute[40], Conversion[256], inputQuality[256]; unsigned MaxPoints; float LowerLimit, UpperLimit;
    char ByteOrder[40]; float ExtendedLowerLimit, ExtendedUpperLimit; char Format[40], FixAxisName[40]; int ReadOnly;
    int FixAxisPoint[10], FixAxisPointNum; char axisPtsRef[256], deposit[256]; } AxisDesc;
typedef struct { char Name[256], LongIdentifier[256]; int Address; char inputQuality[256], Deposit[256]; float Maxdiff;
    char Conversion[256]; int MaxAxisPoints; float UpperLimit, LowerLimit; char DisplayIdentifier[256], ByteOrder[40],
    DepositType[40], Format[40]; float ExtendedLowerLimit, ExtendedUpperLimit; int bTASKING_FLOAT; } AxisPoint;
typedef struct { unsigned CRO, DTO, stationID; } CCPID;
typedef struct { char Name[256], LongIdentifier[256], Type[40]; int Address; char Deposit[256]; float Maxdiff;
    char Conversion[256]; float UpperLimit, LowerLimit; char DisplayIdentifier[256], ByteOrder[40]; int BitMask;
    float ExtendedLowerLimit, ExtendedUpperLimit; char Format[40], CalibrationAccess[40]; int bTASKING_FLOAT; } Characteristic;
typedef struct { char Name[256], LongIdentifier[256], ConversionType[40], Format[256], Unit[256]; float CoEffs[6];
    char Formula[256], Formula_Inv[256], CompuTabRef[256], RefUnit[256]; } ConversionMethod;
typedef struct { float inValue_S, inValue_L; char outValue[256]; } RangeValue;
typedef struct { float inValue; char outValue[256]; } TableValue;
typedef struct { char Name[256], LongIdentifier[256], ConversionType[40]; short NumberValuePairs; char DefaultValue[256]; } TableInfo;
typedef struct { char Name[256], LongIdentifier[256]; short NumberValuePairs; char DefaultValue[256]; } RangeInfo;
typedef struct { char CALSecurity[256], DAQSecurity[256], PGMSecurity[256]; } SeedKey;
typedef struct { char EventName[256], ShortName[256]; int EventNumber, Period, SampleRate; } Event;
typedef struct { char Name[256], LongIdentifier[256]; int bRoot, numRefCharacteristics, numRefMeasurements, numSubGroups, numFunctionLists; } GroupInfo;
typedef struct { char Name[256]; } GroupRef;
typedef struct { char Name[256], LongIdentifier[256], DataType[40], Conversion[256]; int Resolution; float Accuracy, LowerLimit, UpperLimit;
    char DisplayIdentifier[256], ByteOrder[40]; int BitMask; char Format[40]; int ECUAddress, bTASKING_FLOAT; } Measurement;
typedef struct { char Name[256], LongIdentifier[256]; } ModuleInfo;
typedef struct { char Name[256], LongIdentifier[256]; int CalibrationProtocol; } ProjectInfo;
typedef struct { char Name[256], valueType[256]; unsigned ulPosition; char eDataType[40], eIndexMode[40], eAddressType[40]; } RecordLayout;
#pragma pack(pop)

/* Growable arrays of the records above, and the records with their lists. */
typedef struct { void *p; int n, cap; } Vec;
typedef struct { Characteristic c; AxisDesc ax[2]; int nax; } CharItem;
typedef struct { TableInfo i; Vec v; } Table;
typedef struct { RangeInfo i; Vec v; } Range;
typedef struct { GroupInfo i; Vec ref[4]; } Group; /* characteristics, measurements, sub groups, functions */

static Vec meas, chars, axpts, methods, tables, ranges, groups, layouts, events;
static ProjectInfo proj;
static ModuleInfo mod;
static CCPID ccpid;
static SeedKey seed;
static int hasId, hasSeed;

static void *push(Vec *v, size_t sz)
{
    if (v->n == v->cap)
    {
        v->cap = v->cap ? v->cap * 2 : 16;
        v->p = realloc(v->p, v->cap * sz);
    }
    return memset((char *)v->p + sz * v->n++, 0, sz);
}
#define AT(v, Ty, i) (((Ty *)(v).p) + (i))

/* Tokenizer: words and quoted strings, comments skipped. T holds the token, Q says it was quoted. */
static char *P, *E, T[1024];
static int Q;

static int next(void)
{
    int n = 0;
    for (;;)
    {
        while (P < E && (unsigned char)*P <= ' ') P++;
        if (P + 1 < E && P[0] == '/' && P[1] == '*')
        {
            char *e = strstr(P + 2, "*/");
            P = e ? e + 2 : E;
        }
        else if (P + 1 < E && P[0] == '/' && P[1] == '/')
        {
            while (P < E && *P != '\n') P++;
        }
        else break;
    }
    if (P >= E) return 0;
    Q = *P == '"';
    if (Q)
    {
        for (P++; P < E && *P != '"'; P++)
        {
            char c = *P;
            if (c == '\\' && P + 1 < E && strchr("nrt\"\\", P[1]))
            {
                c = *++P;
                c = c == 'n' ? '\n' : c == 'r' ? '\r' : c == 't' ? '\t' : c;
            }
            if (n < (int)sizeof T - 1) T[n++] = c;
        }
        P++;
    }
    else
        while (P < E && (unsigned char)*P > ' ' && *P != '"')
        {
            if (n < (int)sizeof T - 1) T[n] = *P;
            n++, P++;
        }
    T[n < (int)sizeof T ? n : (int)sizeof T - 1] = 0;
    return 1;
}

static int is(const char *s) { return !Q && !strcmp(T, s); }

/* Next token in an element: 0 at its /end (consumed) or the file's end, 2 at a /begin with the
 * block's keyword in T, 1 for any other token. */
static int step(void)
{
    if (!next() || is("/end")) return next(), 0;
    if (is("/begin")) return next() ? 2 : 0;
    return 1;
}

static void skip(void) { int r; while ((r = step())) if (r == 2) skip(); }

static void cp(char *d, size_t n)
{
    size_t l = strlen(T) < n ? strlen(T) : n - 1;
    memcpy(d, T, l), d[l] = 0;
}
static void str(char *d, size_t n) { next(); cp(d, n); }

static double val(const char *s)
{
    const char *h = s + (*s == '-' || *s == '+');
    if (h[0] == '0' && (h[1] | 32) == 'x')
    {
        double d = (double)strtoull(h + 2, 0, 16);
        return *s == '-' ? -d : d;
    }
    return strtod(s, 0);
}
static double num(void) { next(); return val(T); }
static int inum(void) { return (int)(unsigned)(long long)num(); }
static int isnum(void) /* peeks: is the next token a number? */
{
    char *save = P, *h = T + 1;
    int r = next() && !Q;
    if (T[0] != '-' && T[0] != '+') h = T;
    P = save;
    return r && ((*h >= '0' && *h <= '9') || (*h == '.' && h[1] >= '0' && h[1] <= '9'));
}

static int tasking(void) /* the keyword of an IF_DATA block is in T; skips the block */
{
    int r;
    next();
    r = is("TASKING_FLOAT");
    skip();
    return r;
}

static void measurement(void)
{
    Measurement *m = push(&meas, sizeof *m);
    int r;
    str(m->Name, 256), str(m->LongIdentifier, 256), str(m->DataType, 40), str(m->Conversion, 256);
    m->Resolution = inum(), m->Accuracy = num(), m->LowerLimit = num(), m->UpperLimit = num();
    while ((r = step()))
        if (r == 2)
        {
            if (is("IF_DATA")) m->bTASKING_FLOAT |= tasking();
            else skip();
        }
        else if (is("BIT_MASK")) m->BitMask = inum();
        else if (is("DISPLAY_IDENTIFIER")) str(m->DisplayIdentifier, 256);
        else if (is("BYTE_ORDER")) str(m->ByteOrder, 40);
        else if (is("FORMAT")) str(m->Format, 40);
        else if (is("ECU_ADDRESS")) m->ECUAddress = inum();
}

static void fixpoints(AxisDesc *a)
{
    cp(a->FixAxisName, 40);
    while (isnum())
    {
        int v = (int)num();
        if (a->FixAxisPointNum < 10) a->FixAxisPoint[a->FixAxisPointNum++] = v;
    }
}

static void axisdescr(AxisDesc *a)
{
    int r;
    str(a->Attribute, 40), str(a->inputQuality, 256), str(a->Conversion, 256);
    a->MaxPoints = inum(), a->LowerLimit = num(), a->UpperLimit = num();
    while ((r = step()))
        if (r == 2)
        {
            if (is("FIX_AXIS_PAR_LIST")) fixpoints(a), next(), next();
            else skip();
        }
        else if (is("EXTENDED_LIMITS")) a->ExtendedLowerLimit = num(), a->ExtendedUpperLimit = num();
        else if (is("DEPOSIT")) str(a->deposit, 256);
        else if (is("READ_ONLY")) a->ReadOnly = 1;
        else if (is("FORMAT")) str(a->Format, 40);
        else if (is("BYTE_ORDER")) str(a->ByteOrder, 40);
        else if (is("AXIS_PTS_REF")) str(a->axisPtsRef, 256);
        else if (!Q && !strncmp(T, "FIX_AXIS_PAR", 12)) fixpoints(a);
}

static void characteristic(void)
{
    CharItem *ci = push(&chars, sizeof *ci);
    Characteristic *c = &ci->c;
    AxisDesc extra;
    int r;
    str(c->Name, 256), str(c->LongIdentifier, 256), str(c->Type, 40);
    c->Address = inum();
    str(c->Deposit, 256);
    c->Maxdiff = num();
    str(c->Conversion, 256);
    c->LowerLimit = num(), c->UpperLimit = num();
    while ((r = step()))
        if (r == 2)
        {
            if (is("AXIS_DESCR")) axisdescr(ci->nax < 2 ? &ci->ax[ci->nax++] : (AxisDesc *)memset(&extra, 0, sizeof extra));
            else if (is("IF_DATA")) c->bTASKING_FLOAT |= tasking();
            else skip();
        }
        else if (is("EXTENDED_LIMITS")) c->ExtendedLowerLimit = num(), c->ExtendedUpperLimit = num();
        else if (is("BIT_MASK")) c->BitMask = inum();
        else if (is("DISPLAY_IDENTIFIER")) str(c->DisplayIdentifier, 256);
        else if (is("BYTE_ORDER")) str(c->ByteOrder, 40);
        else if (is("FORMAT")) str(c->Format, 40);
        else if (is("CALIBRATION_ACCESS")) str(c->CalibrationAccess, 40);
}

static void axispts(void)
{
    AxisPoint *a = push(&axpts, sizeof *a);
    int r;
    str(a->Name, 256), str(a->LongIdentifier, 256);
    a->Address = inum();
    str(a->inputQuality, 256), str(a->Deposit, 256);
    a->Maxdiff = num();
    str(a->Conversion, 256);
    a->MaxAxisPoints = inum(), a->LowerLimit = num(), a->UpperLimit = num();
    while ((r = step()))
        if (r == 2)
        {
            if (is("IF_DATA")) a->bTASKING_FLOAT |= tasking();
            else skip();
        }
        else if (is("EXTENDED_LIMITS")) a->ExtendedLowerLimit = num(), a->ExtendedUpperLimit = num();
        else if (is("DISPLAY_IDENTIFIER")) str(a->DisplayIdentifier, 256);
        else if (is("BYTE_ORDER")) str(a->ByteOrder, 40);
        else if (is("FORMAT")) str(a->Format, 40);
}

static void compumethod(void)
{
    ConversionMethod *m = push(&methods, sizeof *m);
    int r, i;
    str(m->Name, 256), str(m->LongIdentifier, 256), str(m->ConversionType, 40), str(m->Format, 256), str(m->Unit, 256);
    while ((r = step()))
        if (r == 2)
        {
            if (is("FORMULA"))
            {
                str(m->Formula, 256);
                while ((r = step()))
                    if (r == 2) skip();
                    else if (is("FORMULA_INV")) str(m->Formula_Inv, 256);
            }
            else skip();
        }
        else if (is("COEFFS")) for (i = 0; i < 6; i++) m->CoEffs[i] = num();
        else if (is("COMPU_TAB_REF")) str(m->CompuTabRef, 256);
        else if (is("REF_UNIT")) str(m->RefUnit, 256);
}

/* COMPU_TAB and COMPU_VTAB: value/text pairs; COMPU_VTAB_RANGE: low/high/text triples. */
static void compuvtab(int range)
{
    Table *t = range ? 0 : push(&tables, sizeof *t);
    Range *g = range ? push(&ranges, sizeof *g) : 0;
    char *def = range ? g->i.DefaultValue : t->i.DefaultValue;
    int r, n, i;
    str(range ? g->i.Name : t->i.Name, 256), str(range ? g->i.LongIdentifier : t->i.LongIdentifier, 256);
    if (!range) str(t->i.ConversionType, 40);
    n = inum();
    for (i = 0; i < n && isnum(); i++)
        if (range)
        {
            RangeValue *v = push(&g->v, sizeof *v);
            v->inValue_S = num(), v->inValue_L = num();
            str(v->outValue, 256);
        }
        else
        {
            TableValue *v = push(&t->v, sizeof *v);
            v->inValue = num();
            str(v->outValue, 256);
        }
    while ((r = step()))
        if (r == 2) skip();
        else if (is("DEFAULT_VALUE") || is("DEFAULT_VALUE_NUMERIC")) str(def, 256);
}

static void recordlayout(void)
{
    RecordLayout *l = push(&layouts, sizeof *l);
    int r;
    str(l->Name, 256);
    while ((r = step()))
        if (r == 2) skip();
        else if ((is("FNC_VALUES") && strcmp(l->valueType, "FNC_VALUES")) || (is("AXIS_PTS_X") && !l->valueType[0]))
        {
            cp(l->valueType, 256);
            l->ulPosition = inum();
            str(l->eDataType, 40), str(l->eIndexMode, 40), str(l->eAddressType, 40);
        }
}

static void group(void)
{
    Group *g = push(&groups, sizeof *g);
    int r, k;
    str(g->i.Name, 256), str(g->i.LongIdentifier, 256);
    while ((r = step()))
        if (r == 2)
        {
            k = is("REF_CHARACTERISTIC") ? 0 : is("REF_MEASUREMENT") ? 1 : is("SUB_GROUP") ? 2 : is("FUNCTION_LIST") ? 3 : -1;
            if (k < 0) skip();
            else
                while ((r = step()))
                    if (r == 2) skip();
                    else cp(((GroupRef *)push(&g->ref[k], sizeof(GroupRef)))->Name, 256);
        }
        else if (is("ROOT")) g->i.bRoot = 1;
    g->i.numRefCharacteristics = g->ref[0].n, g->i.numRefMeasurements = g->ref[1].n;
    g->i.numSubGroups = g->ref[2].n, g->i.numFunctionLists = g->ref[3].n;
}

/* The protocol IF_DATA of the module (ASAP1B_CCP or XCP), searched at any depth. */
static void ifdata(void)
{
    int r;
    while ((r = step()))
        if (r == 2)
        {
            if (is("RASTER") || is("EVENT"))
            {
                int xcp = is("EVENT");
                Event *e = push(&events, sizeof *e);
                str(e->EventName, 256), str(e->ShortName, 256);
                e->EventNumber = inum();
                if (xcp) next(), next(); /* DAQ/STIM and the byte before the cycle */
                e->Period = inum();
                if (!xcp) e->SampleRate = inum();
            }
            else if (is("SEED_KEY"))
                str(seed.CALSecurity, 256), str(seed.DAQSecurity, 256), str(seed.PGMSecurity, 256), hasSeed = 1;
            else if (is("TP_BLOB"))
            {
                next(), next();
                ccpid.CRO = inum(), ccpid.DTO = inum(), ccpid.stationID = inum(), hasId = 1;
            }
            else if (is("XCP_ON_CAN"))
            {
                next();
                if (isnum()) ccpid.CRO = inum(), ccpid.DTO = inum(), hasId = 1;
            }
            ifdata();
        }
        else if (is("SEED_AND_KEY_EXTERNAL_FUNCTION")) str(seed.CALSecurity, 256), hasSeed = 1;
        else if (is("CAN_ID_MASTER")) ccpid.CRO = inum(), hasId = 1;
        else if (is("CAN_ID_SLAVE")) ccpid.DTO = inum(), hasId = 1;
}

static void module(void)
{
    int r, first = !mod.Name[0];
    ModuleInfo m;
    str(m.Name, 256), str(m.LongIdentifier, 256);
    if (first) mod = m;
    while ((r = step()))
        if (r != 2) continue;
        else if (is("MEASUREMENT")) measurement();
        else if (is("CHARACTERISTIC")) characteristic();
        else if (is("AXIS_PTS")) axispts();
        else if (is("COMPU_METHOD")) compumethod();
        else if (is("COMPU_TAB") || is("COMPU_VTAB")) compuvtab(0);
        else if (is("COMPU_VTAB_RANGE")) compuvtab(1);
        else if (is("RECORD_LAYOUT")) recordlayout();
        else if (is("GROUP")) group();
        else if (is("IF_DATA"))
        {
            next();
            if (is("ASAP1B_CCP")) proj.CalibrationProtocol = 0;
            else if (!strncmp(T, "XCP", 3)) proj.CalibrationProtocol = 1;
            ifdata();
        }
        else skip();
}

static void reset(void)
{
    int i, k;
    for (i = 0; i < tables.n; i++) free(AT(tables, Table, i)->v.p);
    for (i = 0; i < ranges.n; i++) free(AT(ranges, Range, i)->v.p);
    for (i = 0; i < groups.n; i++)
        for (k = 0; k < 4; k++) free(AT(groups, Group, i)->ref[k].p);
    Vec *all[] = { &meas, &chars, &axpts, &methods, &tables, &ranges, &groups, &layouts, &events };
    for (i = 0; i < 9; i++) free(all[i]->p), memset(all[i], 0, sizeof(Vec));
    memset(&proj, 0, sizeof proj), memset(&mod, 0, sizeof mod), memset(&ccpid, 0, sizeof ccpid), memset(&seed, 0, sizeof seed);
    hasId = hasSeed = 0;
}

/* Returns -1 when the file can't be read or holds no PROJECT, else 0. */
int ReadA2lFile(const char *name)
{
    FILE *f = fopen(name, "rb");
    char *buf;
    long len;
    int r, found = 0;
    reset();
    if (!f) return -1;
    fseek(f, 0, SEEK_END);
    len = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (len < 0 || !(buf = malloc(len + 1))) return fclose(f), -1;
    len = (long)fread(buf, 1, len, f);
    fclose(f);
    buf[len] = 0;
    P = buf, E = buf + len;
    while ((r = step()))
        if (r == 2 && is("PROJECT"))
        {
            found = 1;
            str(proj.Name, 256), str(proj.LongIdentifier, 256);
            while ((r = step()))
                if (r == 2) is("MODULE") ? module() : skip();
        }
        else if (r == 2) skip();
    free(buf);
    return found ? 0 : -1;
}

static void copy(void *d, Vec *v, size_t sz) { if (d && v->n) memcpy(d, v->p, v->n * sz); }

#define GET(v, Ty, i, out) if (i < 0 || i >= v.n) return 0; memcpy(out, AT(v, Ty, i), sizeof *out); return 1;

int GetMeasurementCount(void) { return meas.n; }
int GetMeasurement(int i, Measurement *m) { GET(meas, Measurement, i, m) }
int GetCharacteristicCount(void) { return chars.n; }
int GetCharacteristic(int i, Characteristic *c, AxisDesc *ax, int *nax)
{
    if (i < 0 || i >= chars.n) return 0;
    CharItem *ci = AT(chars, CharItem, i);
    *c = ci->c;
    *nax = ax ? ci->nax : 0;
    if (ax) memcpy(ax, ci->ax, ci->nax * sizeof *ax);
    return 1;
}
int GetAxisPointsCount(void) { return axpts.n; }
int GetAxisPoints(int i, AxisPoint *a)
{
    int k;
    if (i < 0 || i >= axpts.n) return 0;
    *a = *AT(axpts, AxisPoint, i);
    for (k = 0; k < layouts.n; k++) /* the data type of the deposit's record layout */
        if (!strcmp(AT(layouts, RecordLayout, k)->Name, a->Deposit)) memcpy(a->DepositType, AT(layouts, RecordLayout, k)->eDataType, 40);
    return 1;
}
int GetConversionMethodCount(void) { return methods.n; }
int GetConversionMethod(int i, ConversionMethod *m) { GET(methods, ConversionMethod, i, m) }
int GetConversionVTableCount(void) { return tables.n; }
int GetConversionVTablesInfo(int i, TableInfo *t, int *n)
{
    if (i < 0 || i >= tables.n) return 0;
    *t = AT(tables, Table, i)->i;
    *n = t->NumberValuePairs = (short)AT(tables, Table, i)->v.n;
    return 1;
}
int GetConversionVTablesContent(int i, TableValue *v, char *type)
{
    if (i < 0 || i >= tables.n) return 0;
    Table *t = AT(tables, Table, i);
    copy(v, &t->v, sizeof *v);
    if (type) memcpy(type, t->i.ConversionType, 10); /* the caller's buffer holds 10 bytes */
    return 1;
}
int GetConversionVTableRangeCount(void) { return ranges.n; }
int GetConversionVTableRangesInfo(int i, RangeInfo *r, int *n)
{
    if (i < 0 || i >= ranges.n) return 0;
    *r = AT(ranges, Range, i)->i;
    *n = r->NumberValuePairs = (short)AT(ranges, Range, i)->v.n;
    return 1;
}
int GetConversionVTableRangesContent(int i, RangeValue *v)
{
    if (i < 0 || i >= ranges.n) return 0;
    copy(v, &AT(ranges, Range, i)->v, sizeof *v);
    return 1;
}
int GetGroupCount(void) { return groups.n; }
int GetGroupInfo(int i, GroupInfo *g) { if (i < 0 || i >= groups.n) return 0; *g = AT(groups, Group, i)->i; return 1; }
int GetGroupRef(int i, GroupRef *c, GroupRef *m, GroupRef *s, GroupRef *f)
{
    GroupRef *out[4] = { c, m, s, f };
    int k;
    if (i < 0 || i >= groups.n) return 0;
    for (k = 0; k < 4; k++) copy(out[k], &AT(groups, Group, i)->ref[k], sizeof(GroupRef));
    return 1;
}
int GetRecordLayOutCount(void) { return layouts.n; }
int GetRecordLayOut(int i, RecordLayout *l) { GET(layouts, RecordLayout, i, l) }
void GetProjectInfo(ProjectInfo *p) { *p = proj; }
void GetModuleInfo(ModuleInfo *m) { *m = mod; }
int GetCCPID(CCPID *c) { *c = ccpid; return hasId; }
int GetSeedKey(SeedKey *s) { *s = seed; return hasSeed; }
int GetEventCount(void) { return events.n; }
int GetEvent(int i, Event *e) { GET(events, Event, i, e) }
