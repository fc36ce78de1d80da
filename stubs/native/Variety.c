/* Stand-in for Variety.dll, the native instruction compiler of the IDE (declared in Firmware.PlcNativeMethods,
   src/Firmware/PlcNativeMethods.cs): parses instruction text
   into LadNode fields with the instruction table handed over by IniConfigFile and the register definitions INI,
   converts ladder grid <-> instruction list, finds duplicate coils and builds the intermediate/executable code
   (own format: "LTIC" records, see SaveInte). */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "plcnative.h"

/* ---------- tables: instructions (IniConfigFile), registers (INI), function blocks ---------- */
static DllInstInfo *insts; static int ninst;
typedef struct { char name[8]; int assist, carry, min, max, start, coil; } Reg;
static Reg regs[64]; static int nreg;
static char funcs[64][21]; static int funcaddr[64]; static int nfunc;
static char gcodes[32][21]; static int gaddr[32]; static int ngcode;

static char *read_file(const char *path, long *len)
{
    FILE *f = open_path(path, "rb"); if (!f) return NULL;
    fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
    char *b = malloc(n + 1); n = (long)fread(b, 1, n, f); b[n] = 0; fclose(f);
    if (n >= 3 && !memcmp(b, "\xEF\xBB\xBF", 3)) memmove(b, b + 3, n -= 3), b[n] = 0;  /* Mono's Encoding.Default writes a BOM */
    if (len) *len = n;
    return b;
}

/* value of key in [sec] of an INI text, "" when absent */
static void ini_get(const char *ini, const char *sec, const char *key, char *out, int n)
{
    int insec = 0; const char *p = ini; out[0] = 0;
    while (p && *p) {
        const char *e = strchr(p, '\n'); int len = e ? (int)(e - p) : (int)strlen(p);
        while (len && (p[len - 1] == '\r' || p[len - 1] == ' ')) len--;
        if (*p == '[') insec = (int)strlen(sec) == len - 2 && !strncasecmp(p + 1, sec, len - 2);
        else if (insec) {
            const char *eq = memchr(p, '=', len);
            if (eq && (int)strlen(key) == eq - p && !strncasecmp(p, key, eq - p)) {
                int l = len - (int)(eq + 1 - p); if (l >= n) l = n - 1;
                memcpy(out, eq + 1, l); out[l] = 0; return;
            }
        }
        p = e ? e + 1 : NULL;
    }
}
static int ini_int(const char *ini, const char *sec, const char *key)
{ char v[64]; ini_get(ini, sec, key, v, sizeof v); return atoi(v); }

/* filePath: register definitions INI ([IoRegDefined] Count, [IoRegDefinedN] RegName, AssistNo, Carry, NumMin,
   NumMax, UserNumStart, Reg_Coil); regSet, specialSet: series and model names (kept for the signature) */
void IniConfigFile(const char *filePath, const char *regSet, const char *specialSet, int count,
                   DllInstInfo *instInfos, DllInstCode *instCodes, int option)
{
    (void)regSet; (void)specialSet; (void)instCodes; (void)option;
    free(insts); insts = malloc(sizeof(DllInstInfo) * (count > 0 ? count : 1));
    ninst = 0;
    for (int i = 0; i < count; i++) if (instInfos[i].UserOperatorStr[0]) insts[ninst++] = instInfos[i];
    char *ini = read_file(filePath, NULL); nreg = 0;
    if (!ini) return;
    int n = ini_int(ini, "IoRegDefined", "Count");
    for (int i = 1; i <= n && nreg < 64; i++) {
        char sec[32]; Reg *r = &regs[nreg]; sprintf(sec, "IoRegDefined%d", i);
        ini_get(ini, sec, "RegName", r->name, sizeof r->name);
        if (!r->name[0]) continue;
        for (char *c = r->name; *c; c++) *c = toupper(*c);
        r->assist = ini_int(ini, sec, "AssistNo"); r->carry = ini_int(ini, sec, "Carry");
        r->min = ini_int(ini, sec, "NumMin"); r->max = ini_int(ini, sec, "NumMax");
        r->start = ini_int(ini, sec, "UserNumStart"); r->coil = ini_int(ini, sec, "Reg_Coil");
        nreg++;
    }
    free(ini);
}

static const DllInstInfo *find_inst(const char *name, int nops, int *err)
{
    const DllInstInfo *any = NULL;
    for (int i = 0; i < ninst; i++)
        if (!strncasecmp(insts[i].UserOperatorStr, name, 10) && strlen(name) <= 10) {
            if (insts[i].OperandNum == nops) { *err = E_OK; return &insts[i]; }
            if (!any) any = &insts[i];
        }
    *err = !any ? E_InstErr : nops < any->OperandNum ? E_LackOp : E_UnwantedOp;
    return NULL;
}
static const DllInstInfo *inst_by_code(int code)
{
    for (int i = 0; i < ninst; i++) if (insts[i].OperatorCode == code) return &insts[i];
    return NULL;
}
/* the instruction of the same input type in the given class (LD/AND/OR form of a contact) */
static const char *form_of(const char *name, int cls)
{
    const DllInstInfo *in = NULL;
    for (int i = 0; i < ninst && !in; i++) if (!strncasecmp(insts[i].UserOperatorStr, name, 10)) in = &insts[i];
    if (in && in->InstType == IT_Input && in->InputType != IN_None)
        for (int i = 0; i < ninst; i++)
            if (insts[i].InputType == in->InputType && insts[i].OperatorClass == cls
                && insts[i].OperandNum == in->OperandNum) return insts[i].UserOperatorStr;
    return name;
}

/* ---------- operands ---------- */
static int parse_num(const char **p, int base, long *v)
{
    const char *s = *p; long x = 0; int n = 0;
    for (; *s; s++, n++) {
        int d = isdigit((unsigned char)*s) ? *s - '0' : (base == 16 && isxdigit((unsigned char)*s)) ? toupper(*s) - 'A' + 10 : -1;
        if (d < 0) break;
        if (d >= base) return -1;
        x = x * base + d;
    }
    *p = s; *v = x; return n;
}

/* one operand text into its code; wantDword: constants are 32-bit */
static int parse_operand(const char *t, OperandDetail *o, int wantDword)
{
    long v; const char *p = t; int nib = 0, neg = 0;
    memset(o, 0, sizeof *o);
    if (!isalpha((unsigned char)*p)) return E_FirstLetterErr;
    if ((p[0] == 'K' || p[0] == 'H') && (isdigit((unsigned char)p[1]) || p[1] == '-' || (p[0] == 'H' && isxdigit((unsigned char)p[1])))) {
        int base = p[0] == 'H' ? 16 : 10; p++;
        if (base == 10 && isdigit((unsigned char)*p) && isalpha((unsigned char)p[1])) { nib = *p - '0'; p++; goto reg; }
        if (*p == '-') { neg = 1; p++; }
        if (parse_num(&p, base, &v) <= 0 || *p) return E_ConstantNoNum;
        if (neg) v = -v;
        if (wantDword ? (v < -2147483648L || v > 4294967295L) : (v < -32768 || v > 65535)) return E_ConstantRangeOver;
        o->OperandType = wantDword ? OT_K32 : OT_K16;
        o->RegNo = (uint16_t)v; o->OffsetNo = (uint16_t)((unsigned long)v >> 16);
        return E_OK;
    }
    if (p[0] == 'E' && (isdigit((unsigned char)p[1]) || p[1] == '-' || p[1] == '.')) {
        char *end; float f = strtof(p + 1, &end); uint32_t b;
        if (*end) return E_ConstantNoNum;
        memcpy(&b, &f, 4); o->OperandType = OT_F32; o->RegNo = b & 0xFFFF; o->OffsetNo = b >> 16;
        return E_OK;
    }
reg:;
    char let[8]; int nl = 0;
    while (isalpha((unsigned char)*p) && nl < 7) let[nl++] = *p++;
    let[nl] = 0;
    const Reg *r = NULL;                                  /* one letter may have several ranges (C16/C32) */
    for (int i = 0; i < nreg && !r; i++) if (!strcmp(regs[i].name, let)) r = &regs[i];
    if (r) {
        const char *q = p;
        if (parse_num(&q, r->carry == 8 ? 8 : 10, &v) > 0)
            for (int i = 0; i < nreg; i++) if (!strcmp(regs[i].name, let) && v >= regs[i].min && v <= regs[i].max) { r = &regs[i]; break; }
    }
    if (!r && !nib && (!strcmp(let, "P") || !strcmp(let, "I"))) {
        if (parse_num(&p, 10, &v) <= 0 || *p) return E_EleNoNumber;
        o->OperandType = OT_LabelKind; o->RegNo = (uint16_t)v; o->BitOffset = let[0];
        return E_OK;
    }
    if (!r) return E_EleNotExist;
    int n = parse_num(&p, r->carry == 8 ? 8 : 10, &v);
    if (n < 0) return E_XYNotOctLetter;
    if (n == 0) return E_EleNoNumber;
    if (v < r->min || v > r->max) return E_NumOverSpecRange;
    o->RegType = (uint8_t)r->assist; o->RegNo = (uint16_t)(v - r->start);
    int shift = 0, bit = -1;
    if (*p == 'Z' || *p == 'V') {
        int isV = *p++ == 'V';
        if (parse_num(&p, 10, &v) <= 0) return E_EleNoNumber;
        o->OffsetNo = (uint16_t)(isV ? 10000 + v : v); shift = 1;
    }
    if (*p == '.') {
        p++;
        if (r->coil || nib || parse_num(&p, 16, &v) != 1) return E_BitRangeErr;
        bit = (int)v;
    }
    if (*p) return E_OpValErr;
    if (nib) {
        if (!r->coil || nib > 8) return E_OpTypeErr;
        o->OperandType = shift ? OT_WordRegbyShiftBit : OT_WordRegbyBit; o->BitOffset = (uint8_t)nib;
    } else if (bit >= 0) { o->OperandType = shift ? OT_BitofShiftWordReg : OT_BitofWordReg; o->BitOffset = (uint8_t)bit; }
    else if (r->coil) o->OperandType = shift ? OT_ShiftBitReg : OT_BitReg;
    else o->OperandType = shift ? OT_ShiftWordReg : OT_WordReg;
    return E_OK;
}
static int is_bit(int t) { return t == OT_BitReg || t == OT_ShiftBitReg || t == OT_BitofWordReg || t == OT_BitofShiftWordReg; }
static int is_const(int t) { return t == OT_K16 || t == OT_K32 || t == OT_F32; }

int CheckOperand(const uint8_t *chars, uint8_t *regType, uint8_t *funcAddrNo, uint16_t *regNo, uint16_t *offsetNo, uint8_t *bitOffset)
{
    char t[33]; int n = 0; OperandDetail o;
    while (n < 32 && (isalnum(chars[n]) || chars[n] == '.' || chars[n] == '-')) { t[n] = toupper(chars[n]); n++; }
    t[n] = 0;
    if (parse_operand(t, &o, 0) != E_OK) return 0;
    static const uint8_t vt[] = { VT_K16, VT_K16, VT_K16, VT_K16, VT_ADDR, VT_ADDR, VT_AddrEx, VT_AddrEx, VT_AddrK,
                                  VT_AddrIK, VT_AddrKEx, VT_AddrIKEx, VT_Label };
    *regType = vt[o.OperandType]; *funcAddrNo = o.RegType; *regNo = o.RegNo; *offsetNo = o.OffsetNo; *bitOffset = o.BitOffset;
    return 1;
}

/* ---------- one instruction ---------- */
static int split(char *s, char **tok, int max)
{
    int n = 0;
    for (char *p = strtok(s, " \t,\r\n"); p && n < max; p = strtok(NULL, " \t,\r\n")) tok[n++] = p;
    return n;
}
static int node_type(const DllInstInfo *in)
{
    static const uint8_t byInput[] = { 0, ND_INML, ND_INOT, ND_EQ_Left, ND_NEQ_Left, ND_NGE_Left, ND_G_Left, ND_GE_Left,
        ND_LE_Left, ND_INML, ND_INOT, ND_UpPulse, ND_DownPulse, ND_DW_EQ_Left, ND_DW_NEQ_Left, ND_DW_NGE_Left,
        ND_DW_G_Left, ND_DW_GE_Left, ND_DW_LE_Left, ND_SET_Inst, ND_RST_Inst, ND_Inv };
    if (in->InstType == IT_Label || in->InstType == IT_Descrip) return ND_LABEL;
    if (in->InstType == IT_Input && in->InputType > 0 && in->InputType <= IN_Inv) return byInput[in->InputType];
    if (in->InstType == IT_Output) {
        if (in->InputType == IN_SetON) return ND_SET_Inst;
        if (in->InputType == IN_ResetOFF) return ND_RST_Inst;
        if (in->OperatorClass == OC_Out) return ND_OUT_Inst;
    }
    return ND_BOX;
}

/* length of s cut to max bytes without splitting a multi-byte character (Mono reads the node's texts as UTF-8) */
static int cut_len(const char *s, int max)
{
    int l = (int)strlen(s); if (l <= max) return l;
    while (max > 0 && ((unsigned char)s[max] & 0xC0) == 0x80) max--;
    return max;
}

/* text into node; returns the steps (0 on error, NodeInfo holds the error) */
static int check_node(const char *text, LadNode *nd)
{
    char buf[512], *tok[16]; int err = E_OK;
    nd->NodeInfo = E_OK; nd->NodeType = ND_NONE; nd->InstCode = 0; nd->OperandCodeNum = 0; nd->Step = 0;
    nd->Operator[0] = 0; memset(nd->Operand, '\t', sizeof nd->Operand); memset(nd->OperandCode, 0, sizeof nd->OperandCode);
    while (*text == ' ' || *text == '\t') text++;
    if (*text == ';') {
        nd->NodeType = ND_COMMENT; snprintf(nd->Comment, sizeof nd->Comment, "%s", text + 1);
        char *e = strpbrk(nd->Comment, "\r\n"); if (e) *e = 0;
        return 0;
    }
    snprintf(buf, sizeof buf, "%s", text);
    for (char *c = buf; *c; c++) *c = toupper(*c);
    int n = split(buf, tok, 16);
    if (n == 0) { nd->NodeInfo = E_NoInst; return 0; }
    snprintf(nd->Operator, sizeof nd->Operator, "%.*s", cut_len(tok[0], 32), tok[0]);
    int nops = n - 1 > MAXOPND ? MAXOPND : n - 1;
    for (int i = 0; i < nops; i++) {                     /* operand texts, even when wrong, to show them again */
        int l = cut_len(tok[i + 1], 32);
        memcpy(nd->Operand + i * 33, tok[i + 1], l);
        if (i < nops - 1) nd->Operand[i * 33 + l] = OPND_END;
    }
    if (n - 1 > MAXOPND) { nd->NodeInfo = E_UnwantedOp; return 0; }
    const DllInstInfo *in = find_inst(tok[0], nops, &err);
    if (!in && err == E_InstErr) {
        OperandDetail o;                                  /* a label line: P10, I001 */
        if (nops == 0 && (tok[0][0] == 'P' || tok[0][0] == 'I') && parse_operand(tok[0], &o, 0) == E_OK && o.OperandType == OT_LabelKind) {
            nd->NodeType = ND_LABEL; return nd->Step = 1;
        }
        for (int f = 0; f < nfunc; f++)                   /* a C function block call: NAME op1 op2 */
            if (!strcasecmp(funcs[f], tok[0]) && nops == 2) {
                for (int i = 0; i < 2; i++) {
                    if ((err = parse_operand(tok[i + 1], &nd->OperandCode[i].Code, 0))) { nd->NodeInfo = err; return 0; }
                    nd->OperandCode[i].isWord = !is_bit(nd->OperandCode[i].Code.OperandType); nd->OperandCode[i].WordNum = 1;
                }
                nd->OperandCodeNum = 2; nd->InstCode = (int16_t)(0x7000 + f); nd->NodeType = ND_BOX; return nd->Step = 3;
            }
    }
    if (!in) { nd->NodeInfo = (uint16_t)err; return 0; }
    int steps = 1, words = 0, nwords = 0;
    for (int i = 0; i < nops; i++) {
        const OperandInfo *oi = &in->Operand[i]; OperandCode *oc = &nd->OperandCode[i];
        int dword = !oi->BitNotWord && !oi->WordNotDWord && !oi->LabelType;
        if ((err = parse_operand(tok[i + 1], &oc->Code, dword))) break;
        int t = oc->Code.OperandType;
        if (oi->LabelType) { if (t != OT_LabelKind || oc->Code.BitOffset != (oi->LabelType == 11 ? 'I' : 'P')) err = E_OpTypeErr; }
        else if (t == OT_LabelKind) err = E_OpBanLabel;
        else if (is_const(t)) { if (!oi->ConstantType) err = E_OpBanConstant; }
        else if (oi->BitNotWord ? !is_bit(t) : is_bit(t)) err = E_OpTypeErr;
        if (err) break;
        oc->isWord = !oi->BitNotWord && !oi->LabelType; oc->WordNum = dword ? 2 : 1;
        if (oc->isWord) words += oc->WordNum, nwords++;
    }
    if (err) { nd->NodeInfo = (uint16_t)err; return 0; }
    snprintf(nd->Operator, sizeof nd->Operator, "%s", in->UserOperatorStr);
    nd->InstCode = (int16_t)in->OperatorCode; nd->OperandCodeNum = (uint8_t)nops; nd->NodeType = (uint8_t)node_type(in);
    if (words || nops > 1) steps += words + nops - nwords;          /* LD X0: 1 step; each operand a step, 32-bit two */
    return nd->Step = (uint8_t)(steps > 255 ? 255 : steps);
}

int CheckNode(const char *ins, LadNode *node) { return check_node(ins ? ins : "", node); }

int CheckList(char *list, int *errCount)
{
    LadNode nd; int s = check_node(list ? list : "", &nd);
    *errCount = nd.NodeInfo == E_NoInst ? E_OK : nd.NodeInfo; return s;   /* a blank line or cell: no step, no error (UpdateLadNodesStep checks every cell) */
}

/* ---------- list text helpers ---------- */
typedef struct { char *buf; int len, cap; } Str;
static void sput(Str *s, const char *t)
{
    int l = (int)strlen(t);
    if (s->len + l + 1 > s->cap) { s->cap = (s->len + l + 1) * 2; s->buf = realloc(s->buf, s->cap); }
    memcpy(s->buf + s->len, t, l + 1); s->len += l;
}
static void operand_text(const OperandDetail *o, char *s);
/* " op1 op2", from the operand codes: under Mono a char[] ByValArray comes over only up to its first '\0' */
static void node_operands(const LadNode *nd, char *out)
{
    out[0] = 0;
    for (int i = 0; i < nd->OperandCodeNum; i++) {
        char op[64]; int l = 0; const char *p = nd->Operand + i * 33;
        operand_text(&nd->OperandCode[i].Code, op);
        if (!op[0]) { while (l < 33 && p[l] && p[l] != OPND_END && p[l] != '\t' && (i * 33 + l) < MAXOPND * 33) { op[l] = p[l]; l++; } op[l] = 0; }
        strcat(out, " "); strcat(out, op);
    }
}
static void emit_node(Str *s, const LadNode *nd, int cls)
{
    char ops[256]; node_operands(nd, ops);
    sput(s, cls ? form_of(nd->Operator, cls) : nd->Operator); sput(s, ops); sput(s, "\r\n");
}
static char **split_lines(char *text, int *n)
{
    int cap = 64; char **l = malloc(sizeof(char *) * cap); *n = 0;
    for (char *p = text; p && *p;) {
        char *e = strchr(p, '\n');
        if (e) { *e = 0; if (e > p && e[-1] == '\r') e[-1] = 0; }
        if (*n == cap) l = realloc(l, sizeof(char *) * (cap *= 2));
        l[(*n)++] = p; p = e ? e + 1 : NULL;
    }
    return l;
}
static int blank(const char *l) { while (*l == ' ' || *l == '\t') l++; return !*l; }

/* ---------- ladder -> list: series/parallel reduction of the rung graph ---------- */
enum { X_LEAF, X_LINE, X_AND, X_OR };
typedef struct Ex { int kind, node, n; struct Ex **c; } Ex;      /* node: r*NCOL+c of a leaf */
typedef struct { int from, to, row, alive; Ex *x; } Edge;
typedef struct { int pt, row, node; } Outp;
static Ex *mk(int kind, int node) { Ex *x = calloc(1, sizeof(Ex)); x->kind = kind; x->node = node; return x; }
static void addc(Ex *x, Ex *c)
{
    if (c->kind == X_LINE && x->kind == X_AND) return;
    if (c->kind == x->kind) { for (int i = 0; i < c->n; i++) addc(x, c->c[i]); return; }
    x->c = realloc(x->c, sizeof(Ex *) * (x->n + 1)); x->c[x->n++] = c;
}
static Ex *join(int kind, Ex *a, Ex *b)
{
    if (kind == X_AND && a->kind == X_LINE) return b;
    if (kind == X_AND && b->kind == X_LINE) return a;
    Ex *x = mk(kind, -1); addc(x, a); addc(x, b); return x;
}

typedef struct { const LadNode *g; Str *out; Edge *e; int ne; Outp *o; int no; int err, er, ec; } L2L;
static int uf[1 << 20];
static int fnd(int a) { while (uf[a] != a) a = uf[a] = uf[uf[a]]; return a; }

static void emit_load(L2L *L, Ex *x);
static void emit_and(L2L *L, Ex *x)
{
    if (x->kind == X_LINE) return;
    if (x->kind == X_LEAF) emit_node(L->out, &L->g[x->node], OC_AND);
    else if (x->kind == X_AND) for (int i = 0; i < x->n; i++) emit_and(L, x->c[i]);
    else { emit_load(L, x); sput(L->out, "ANB\r\n"); }
}
static void emit_or(L2L *L, Ex *x)
{
    if (x->kind == X_LEAF) emit_node(L->out, &L->g[x->node], OC_OR);
    else if (x->kind == X_LINE) { if (!L->err) { L->err = E_InstPosErr; } }
    else { emit_load(L, x); sput(L->out, "ORB\r\n"); }
}
static void emit_load(L2L *L, Ex *x)
{
    if (x->kind == X_LEAF) emit_node(L->out, &L->g[x->node], OC_LD);
    else if (x->kind == X_AND) { emit_load(L, x->c[0]); for (int i = 1; i < x->n; i++) emit_and(L, x->c[i]); }
    else if (x->kind == X_OR) { emit_load(L, x->c[0]); for (int i = 1; i < x->n; i++) emit_or(L, x->c[i]); }
}
static void emit_point(L2L *L, int p, int depth)
{
    int items[64], rows[64], n = 0;                  /* >=0: edge index, <0: -1-output index */
    for (int i = 0; i < L->ne && n < 64; i++) if (L->e[i].alive && L->e[i].from == p) { items[n] = i; rows[n++] = L->e[i].row; }
    for (int i = 0; i < L->no && n < 64; i++) if (L->o[i].pt == p) { items[n] = -1 - i; rows[n++] = L->o[i].row; }
    for (int i = 1; i < n; i++)                        /* by row */
        for (int j = i; j > 0 && rows[j] < rows[j - 1]; j--) {
            int t = rows[j]; rows[j] = rows[j - 1]; rows[j - 1] = t; t = items[j]; items[j] = items[j - 1]; items[j - 1] = t;
        }
    int pushed = 0;
    for (int i = 0; i < n; i++) {
        int edge = items[i] >= 0, last = i == n - 1, restore = i > 0 && items[i - 1] >= 0;
        if (depth == 0 && edge) {                      /* from the rail: a network of its own */
            emit_load(L, L->e[items[i]].x); emit_point(L, L->e[items[i]].to, 1); continue;
        }
        if (last && pushed) { sput(L->out, "MPP\r\n"); pushed = 0; }
        else if (edge && !last && !pushed) { sput(L->out, "MPS\r\n"); pushed = 1; }
        else if (restore && pushed) sput(L->out, "MRD\r\n");
        if (edge) { emit_and(L, L->e[items[i]].x); emit_point(L, L->e[items[i]].to, depth + 1); }
        else emit_node(L->out, &L->g[L->o[-1 - items[i]].node], 0);
    }
}

static int is_contact(int t)
{
    return t == ND_INML || t == ND_INOT || t == ND_DI || t == ND_NDI || t == ND_UpPulse || t == ND_DownPulse || t == ND_Inv;
}
static int is_left_cmp(int t)
{
    return t == ND_EQ_Left || t == ND_GE_Left || t == ND_NEQ_Left || t == ND_NGE_Left || t == ND_G_Left || t == ND_LE_Left
        || (t >= ND_DW_EQ_Left && t <= ND_DW_LE_Right && (t - ND_DW_EQ_Left) % 2 == 0);
}
static int is_right_cmp(int t) { return t >= ND_EQ_Left && t <= ND_DW_LE_Right && !is_left_cmp(t) && (t <= ND_NGE_Right || (t >= ND_G_Left && t <= ND_LE_Right) || t >= ND_DW_EQ_Left); }
static int down(const LadNode *n) { return n->ConnectLineType == LN_DOWN || n->ConnectLineType == LN_BOTH; }
static int up(const LadNode *n) { return n->ConnectLineType == LN_UP || n->ConnectLineType == LN_BOTH; }

/* one rung (rows r0..r1) into the list */
static int rung_to_list(L2L *L, int r0, int r1)
{
    const LadNode *g = L->g; int W = NCOL + 1, np = (r1 - r0 + 1) * W;
    if (np > (1 << 20)) return E_InstPosErr;
    for (int i = 0; i < np; i++) uf[i] = i;
#define P(r, c) (((r) - r0) * W + (c))
    for (int r = r0; r <= r1; r++) {
        uf[fnd(P(r, 0))] = fnd(P(r0, 0));
        if (g[r * NCOL].NodeType == ND_LABEL) uf[fnd(P(r, 1))] = fnd(P(r0, 0));
        for (int c = 0; c < NCOL; c++) {
            if (r < r1 && (down(&g[r * NCOL + c]) || up(&g[(r + 1) * NCOL + c]))) uf[fnd(P(r + 1, c))] = fnd(P(r, c));
        }
    }
    int rail = fnd(P(r0, 0));
    L->ne = L->no = 0;
    for (int r = r0; r <= r1; r++)
        for (int c = 0; c < NCOL; c++) {
            const LadNode *nd = &g[r * NCOL + c]; int t = nd->NodeType;
            if (t == ND_NONE || (c == 0 && t == ND_LABEL) || is_right_cmp(t)) continue;
            if (nd->NodeInfo != E_OK) { L->er = r; L->ec = c; return nd->NodeInfo; }
            if (t == ND_LIN || is_contact(t) || is_left_cmp(t)) {
                int to = c + (is_left_cmp(t) ? 2 : 1);
                if (to > NCOL) { L->er = r; L->ec = c; return E_InstPosErr; }
                Edge *e = &L->e[L->ne++];
                e->from = fnd(P(r, c)); e->to = fnd(P(r, to)); e->row = r; e->alive = 1;
                e->x = mk(t == ND_LIN ? X_LINE : X_LEAF, r * NCOL + c);
            } else if (t == ND_LABEL || t == ND_COMMENT) { L->er = r; L->ec = c; return E_InstPosErr; }
            else { Outp *o = &L->o[L->no++]; o->pt = fnd(P(r, c)); o->row = r; o->node = r * NCOL + c; }
        }
    for (int changed = 1; changed;) {                  /* reduce */
        changed = 0;
        for (int i = 0; i < L->ne; i++) {
            Edge *a = &L->e[i]; if (!a->alive) continue;
            int in = 0, out = 0, outs = 0, last_out = -1, last_in = -1;
            for (int j = 0; j < L->ne; j++) if (L->e[j].alive) {
                if (L->e[j].to == a->to) in++, last_in = j;
                if (L->e[j].from == a->to) out++, last_out = j;
            }
            for (int j = 0; j < L->no; j++) if (L->o[j].pt == a->to) outs++;
            (void)last_in;
            for (int j = i + 1; j < L->ne; j++) {      /* parallel */
                Edge *b = &L->e[j];
                if (b->alive && b->from == a->from && b->to == a->to) {
                    a->x = a->row <= b->row ? join(X_OR, a->x, b->x) : join(X_OR, b->x, a->x);
                    if (b->row < a->row) a->row = b->row;
                    b->alive = 0; changed = 1;
                }
            }
            if (a->to == rail) { L->er = a->row; L->ec = 0; return E_InstPosErr; }
            if (in == 1 && out == 0 && outs == 0) {    /* dead end */
                if (a->x->kind != X_LINE) { L->er = a->row; L->ec = 0; return E_InstPosErr; }
                a->alive = 0; changed = 1;
            } else if (in == 1 && out == 1 && outs == 0) {   /* series */
                Edge *b = &L->e[last_out];
                a->x = join(X_AND, a->x, b->x); a->to = b->to; b->alive = 0; changed = 1;
            } else if (in == 1 && a->x->kind == X_LINE && a->from != rail) {   /* a line: the same point */
                for (int j = 0; j < L->ne; j++) if (L->e[j].alive && L->e[j].from == a->to) L->e[j].from = a->from;
                for (int j = 0; j < L->no; j++) if (L->o[j].pt == a->to) L->o[j].pt = a->from;
                a->alive = 0; changed = 1;
            }
        }
    }
    for (int i = 0; i < L->ne; i++) if (L->e[i].alive)
        for (int j = 0; j < L->ne; j++)
            if (j != i && L->e[j].alive && L->e[j].to == L->e[i].to) { L->er = L->e[j].row; L->ec = 0; return E_InstPosErr; }
    emit_point(L, rail, 0);
    return L->err;
#undef P
}

static int lad_to_text(const LadNode *g, int rows, Str *out, int *err, int *er, int *ec)
{
    L2L L = { g, out, malloc(sizeof(Edge) * NCOL * 64), 0, malloc(sizeof(Outp) * NCOL * 64), 0, 0, 0, 0 };
    int r = 0; *err = 0;
    sput(out, "");
    while (r < rows && !*err) {
        const LadNode *row = &g[r * NCOL];
        int any = 0;
        for (int c = 0; c < NCOL; c++) if (row[c].NodeType != ND_NONE) any = 1;
        if (!any) { r++; continue; }
        if (row[0].NodeType == ND_COMMENT) { sput(out, ";"); sput(out, row[0].Comment); sput(out, "\r\n"); r++; continue; }
        if (row[0].NodeType == ND_LABEL) { if (row[0].NodeInfo) { *err = row[0].NodeInfo; *er = r; *ec = 0; break; } emit_node(out, &row[0], 0); }
        int r1 = r;
        for (;;) {
            int link = 0;
            if (r1 + 1 < rows) for (int c = 0; c < NCOL; c++) if (down(&g[r1 * NCOL + c]) || up(&g[(r1 + 1) * NCOL + c])) link = 1;
            if (!link) break;
            r1++;
        }
        if (r1 - r + 1 > 64) { *err = E_InstPosErr; *er = r; *ec = 0; break; }
        L.err = 0;
        *err = rung_to_list(&L, r, r1);
        if (*err) { *er = L.er; *ec = L.ec; }
        r = r1 + 1;
    }
    free(L.e); free(L.o);
    return *err ? -1 : 0;
}

static int write_text(const char *path, const char *t)
{
    FILE *f = open_path(path, "wb"); if (!f) return 0;
    fputs(t, f); fclose(f); return 1;
}

int LadToList(const char *path, const LadNode *nodes, int rowCount, int *errCode, int *errRow, int *errCol)
{
    Str s = { 0 }; *errRow = *errCol = 0;
    int ret = lad_to_text(nodes, rowCount, &s, errCode, errRow, errCol);
    if (ret == 0 && !write_text(path, s.buf)) { *errCode = 0; ret = -1; }
    free(s.buf); return ret;
}

/* ---------- list -> ladder: the list into a tree of points, laid out on the grid ---------- */
typedef struct Pt Pt;
typedef struct { Ex *x; Pt *to; int line; } Item;                  /* x == NULL: output line */
struct Pt { Item it[32]; int n; };
typedef struct { LadNode *g; int cap, row, err, eline; char **lines; } Lay;

static void set_line(Lay *Y, int r, int c, int a, int b)           /* vertical link at the left of column c */
{
    if (c == 0 || a == b) return;
    for (int i = a; i <= b; i++) {
        LadNode *nd = &Y->g[i * NCOL + c]; int f = (up(nd) ? 1 : 0) | (down(nd) ? 2 : 0);
        f |= (i > a ? 1 : 0) | (i < b ? 2 : 0);
        nd->ConnectLineType = f == 3 ? LN_BOTH : f == 2 ? LN_DOWN : f == 1 ? LN_UP : LN_NONE;
    }
    (void)r;
}
static void put_node(Lay *Y, int r, int c, int line, int cls)
{
    char t[512]; LadNode *nd = &Y->g[r * NCOL + c];
    if (cls) {                                          /* contacts are kept in their LD form */
        char *tok = t; snprintf(t, sizeof t, "%s", Y->lines[line]);
        while (*tok == ' ' || *tok == '\t') tok++;
        char *e = tok + strcspn(tok, " \t,"); char save = *e; *e = 0;
        char name[16]; snprintf(name, sizeof name, "%.15s", tok); for (char *p = name; *p; p++) *p = toupper(*p);
        *e = save; char rest[480]; snprintf(rest, sizeof rest, "%s", e);
        snprintf(t, sizeof t, "%s%s", form_of(name, OC_LD), rest);
    } else snprintf(t, sizeof t, "%s", Y->lines[line]);
    uint8_t cl = nd->ConnectLineType;
    check_node(t, nd); nd->ConnectLineType = cl;
    if (is_left_cmp(nd->NodeType) && c + 1 < NCOL) {
        Y->g[r * NCOL + c + 1] = *nd; Y->g[r * NCOL + c + 1].NodeType++; Y->g[r * NCOL + c + 1].ConnectLineType = LN_NONE;
    }
}
static void put_hline(Lay *Y, int r, int c0, int c1)
{
    for (int c = c0; c < c1; c++) if (Y->g[r * NCOL + c].NodeType == ND_NONE) Y->g[r * NCOL + c].NodeType = ND_LIN;
}
static int lay_expr(Lay *Y, Ex *x, int r, int c, int *h)             /* returns the width */
{
    if (r >= Y->cap || c >= NCOL - 1) { if (!Y->err) Y->err = E_InstPosErr; *h = 1; return 1; }
    if (x->kind == X_LINE) { *h = 1; return 0; }
    if (x->kind == X_LEAF) {
        put_node(Y, r, c, x->node, OC_LD); *h = 1;
        return is_left_cmp(Y->g[r * NCOL + c].NodeType) ? 2 : 1;
    }
    int w = 0, hh = 0, rr = r, wi[64], ri[64];
    for (int i = 0; i < x->n && i < 64; i++) {
        int hi;
        if (x->kind == X_AND) { w += lay_expr(Y, x->c[i], r, c + w, &hi); if (hi > hh) hh = hi; }
        else { ri[i] = rr; wi[i] = lay_expr(Y, x->c[i], rr, c, &hi); if (wi[i] > w) w = wi[i]; rr += hi; }
    }
    if (x->kind == X_OR) {
        for (int i = 0; i < x->n && i < 64; i++) put_hline(Y, ri[i], c + wi[i], c + w);
        set_line(Y, r, c, r, ri[x->n - 1]); set_line(Y, r, c + w, r, ri[x->n - 1]);
        hh = rr - r;
    }
    *h = hh; return w;
}
static int lay_point(Lay *Y, Pt *p, int r, int c)                    /* returns the rows used */
{
    int cur = r;
    for (int i = 0; i < p->n; i++) {
        Item *it = &p->it[i]; int h = 1;
        if (cur >= Y->cap) { if (!Y->err) Y->err = E_InstPosErr; return 1; }
        if (!it->x) { put_hline(Y, cur, c, NCOL - 1); put_node(Y, cur, NCOL - 1, it->line, 0); }
        else {
            int he, w = lay_expr(Y, it->x, cur, c, &he);
            int hp = lay_point(Y, it->to, cur, c + w);
            h = he > hp ? he : hp;
        }
        set_line(Y, cur, c, r, cur);
        cur += h;
    }
    return cur - r ? cur - r : 1;
}

typedef struct { Pt *pool; int npt; } Tree;
static Pt *newpt(Tree *T) { Pt *p = &T->pool[T->npt++]; p->n = 0; return p; }

static int list_to_lad(char *text, LadNode *g, int cap, int *rowCount, int *errRow)
{
    int nl; char **lines = split_lines(text, &nl);
    Lay Y = { g, cap, 0, 0, 0, lines };
    Tree T = { malloc(sizeof(Pt) * (nl + 2) * 2), 0 };
    Ex *stk[64]; int ns = 0; Pt *mps[16]; int nm = 0; Pt *root = NULL, *pt = NULL;
    int err = 0, line = 0;
#define FLUSH() do { if (root) { Y.row += lay_point(&Y, root, Y.row, 0); root = NULL; } ns = nm = 0; } while (0)
    for (line = 0; line < nl && !err && !Y.err; line++) {
        LadNode nd; if (blank(lines[line])) continue;
        check_node(lines[line], &nd);
        if (nd.NodeInfo) { err = nd.NodeInfo; break; }
        if (nd.NodeType == ND_COMMENT || nd.NodeType == ND_LABEL) {
            FLUSH();
            if (Y.row >= cap) { err = E_InstPosErr; break; }
            put_node(&Y, Y.row, 0, line, 0); Y.row++;
            continue;
        }
        const DllInstInfo *in = inst_by_code(nd.InstCode);
        int cls = in ? in->OperatorClass : OC_None;
        const char *op = nd.Operator;
        if (nd.NodeType != ND_BOX && (is_contact(nd.NodeType) || is_left_cmp(nd.NodeType)) && in && in->InstType == IT_Input) {
            Ex *x = mk(X_LEAF, line);
            if (cls == OC_AND || cls == OC_OR) {
                if (!ns) { err = E_InstPosErr; break; }
                if (stk[ns - 1]->kind == X_LINE && cls == OC_OR) { err = E_InstPosErr; break; }
                stk[ns - 1] = join(cls == OC_AND ? X_AND : X_OR, stk[ns - 1], x);
            } else {
                if (ns == 1 && stk[0]->kind == X_LINE && nm == 0) FLUSH();
                if (!root) { root = pt = newpt(&T); ns = 0; }
                if (ns == 64) { err = E_InstPosErr; break; }
                stk[ns++] = x;
            }
        } else if (cls == OC_ANDLD || cls == OC_ORLD) {
            if (ns < 2) { err = E_InstPosErr; break; }
            ns--; stk[ns - 1] = join(cls == OC_ANDLD ? X_AND : X_OR, stk[ns - 1], stk[ns]);
        } else if (!strcmp(op, "MPS") || !strcmp(op, "MRD") || !strcmp(op, "MPP")) {
            if (!root || ns == 0) { err = E_InstPosErr; break; }
            if (op[2] == 'S') {
                if (stk[ns - 1]->kind != X_LINE) {
                    Pt *q = newpt(&T); pt->it[pt->n++] = (Item){ stk[ns - 1], q, line }; pt = q; stk[ns - 1] = mk(X_LINE, -1);
                }
                if (nm == 16) { err = E_InstPosErr; break; }
                mps[nm++] = pt;
            } else {
                if (!nm) { err = E_InstPosErr; break; }
                pt = op[2] == 'P' ? mps[--nm] : mps[nm - 1]; stk[ns - 1] = mk(X_LINE, -1);
            }
        } else {                                          /* an output */
            if (!root) { root = pt = newpt(&T); stk[0] = mk(X_LINE, -1); ns = 1; }
            if (ns != 1 || pt->n >= 31) { err = E_InstPosErr; break; }
            if (stk[0]->kind != X_LINE) {
                Pt *q = newpt(&T); pt->it[pt->n++] = (Item){ stk[0], q, line }; pt = q; stk[0] = mk(X_LINE, -1);
            }
            pt->it[pt->n++] = (Item){ NULL, NULL, line };
        }
    }
    if (!err && ns > 1) err = E_InstPosErr;
    if (!err) FLUSH();
    if (!err && Y.err) err = Y.err;
    *errRow = line; *rowCount = Y.row;
    free(lines); free(T.pool);
    return err;
#undef FLUSH
}

int ListToLad(const char *path, LadNode *nodes, int *rowCount, int *colCount, int *errCount)
{
    char *text = read_file(path, NULL);
    *colCount = 0; *errCount = 0;
    if (!text) return -1;
    /* the grid holds rowCount (in) rows at least; Ladder.ReNewForDll gives 5000 */
    int cap = 5000;
    int err = list_to_lad(text, nodes, cap, rowCount, colCount);
    free(text);
    if (err) { *errCount = err; return -1; }
    return 0;
}

/* ---------- duplicate coils ---------- */
static int coil_key(const LadNode *nd, int i, char *key)
{
    int t = nd->NodeType;
    if (t != ND_OUT_Inst && t != ND_OUTD_Inst && t != ND_TMR) return 0;
    if (nd->OperandCodeNum == 0 || !is_bit(nd->OperandCode[0].Code.OperandType)) return 0;
    char ops[256]; node_operands(nd, ops); char *sp = strchr(ops + 1, ' '); if (sp) *sp = 0;
    snprintf(key, 33, "%.32s", ops + 1); (void)i; return 1;
}
static int dup_coils(const LadNode *nodes, int n, int rowstride, InfoStruct *infos, int *errCount)
{
    int cnt = 0;
    for (int i = 0; i < n; i++) {
        char k[34], k2[34];
        if (!coil_key(&nodes[i], i, k)) continue;
        for (int j = 0; j < n; j++) if (j != i && coil_key(&nodes[j], j, k2) && !strcmp(k, k2)) {
            if (cnt < 100) {
                InfoStruct *f = &infos[cnt]; memset(f, 0, sizeof *f); snprintf(f->Info, sizeof f->Info, "%.32s", k);
                f->RowIndex = (int16_t)(rowstride ? i / rowstride : i); f->ColIndex = (int16_t)(rowstride ? i % rowstride : 0);
            }
            cnt++; break;
        }
    }
    *errCount = cnt; return cnt;
}
int CheckCoil(const LadNode *ladNodes, int count, int *errCount, InfoStruct *infos)
{
    return dup_coils(ladNodes, count * NCOL, NCOL, infos, errCount);
}
int CheckCoilList(const char *list, int *errCount, InfoStruct *infos)
{
    long len; char *text = read_file(list, &len); int nl;
    *errCount = 0; if (!text) return 0;
    char **lines = split_lines(text, &nl);
    LadNode *nd = calloc(nl ? nl : 1, sizeof(LadNode));
    for (int i = 0; i < nl; i++) check_node(lines[i], &nd[i]);
    int r = dup_coils(nd, nl, 0, infos, errCount);
    free(nd); free(lines); free(text); return r;
}

/* ---------- intermediate code: "LTIC", u32 count, records {u16 code, u8 n, n x OperandDetail(7 bytes)} ---------- */
typedef struct { uint16_t code; uint8_t n; OperandDetail op[MAXOPND]; } Rec;
static Rec *inte; static int ninte;
#define LABEL_CODE 0xFFFF

static int text_to_inte(char *text, int *errLine)
{
    int nl; char **lines = split_lines(text, &nl); int err = 0;
    free(inte); inte = calloc(nl + 1, sizeof(Rec)); ninte = 0;
    for (int i = 0; i < nl && !err; i++) {
        LadNode nd; if (blank(lines[i])) continue;
        check_node(lines[i], &nd);
        if (nd.NodeInfo) { err = nd.NodeInfo; *errLine = i; break; }
        if (nd.NodeType == ND_COMMENT) continue;
        Rec *r = &inte[ninte++];
        if (nd.NodeType == ND_LABEL && nd.InstCode == 0) {
            r->code = LABEL_CODE; r->n = 1; parse_operand(nd.Operator, &r->op[0], 0);
        } else {
            r->code = (uint16_t)nd.InstCode; r->n = nd.OperandCodeNum;
            for (int k = 0; k < r->n; k++) r->op[k] = nd.OperandCode[k].Code;
        }
    }
    free(lines);
    return err;
}
static void operand_text(const OperandDetail *o, char *s)
{
    uint32_t v = o->RegNo | ((uint32_t)o->OffsetNo << 16);
    switch (o->OperandType) {
    case OT_K16: sprintf(s, "K%d", (int16_t)o->RegNo); return;
    case OT_K32: sprintf(s, "K%d", (int32_t)v); return;
    case OT_F32: { float f; memcpy(&f, &v, 4); sprintf(s, "E%g", f); return; }
    case OT_LabelKind: sprintf(s, "%c%d", o->BitOffset, o->RegNo); return;
    }
    int coil = is_bit(o->OperandType) || o->OperandType == OT_WordRegbyBit || o->OperandType == OT_WordRegbyShiftBit;
    if (o->OperandType == OT_BitofWordReg || o->OperandType == OT_BitofShiftWordReg) coil = 0;
    s[0] = 0;
    for (int i = 0; i < nreg; i++) {
        const Reg *r = &regs[i]; int n = o->RegNo + r->start;
        if (r->assist != o->RegType || r->coil != coil || n < r->min || n > r->max) continue;
        if (o->OperandType == OT_WordRegbyBit || o->OperandType == OT_WordRegbyShiftBit) s += sprintf(s, "K%d", o->BitOffset);
        s += sprintf(s, r->carry == 8 ? "%s%o" : "%s%d", r->name, n);
        if (o->OperandType == OT_ShiftBitReg || o->OperandType == OT_ShiftWordReg || o->OperandType == OT_BitofShiftWordReg
            || o->OperandType == OT_WordRegbyShiftBit)
            s += sprintf(s, o->OffsetNo >= 10000 ? "V%d" : "Z%d", o->OffsetNo % 10000);
        if (o->OperandType == OT_BitofWordReg || o->OperandType == OT_BitofShiftWordReg) sprintf(s, ".%X", o->BitOffset);
        return;
    }
}
static int inte_to_text(Str *s)
{
    sput(s, "");
    for (int i = 0; i < ninte; i++) {
        const Rec *r = &inte[i]; char op[64];
        if (r->code == LABEL_CODE) { operand_text(&r->op[0], op); sput(s, op); sput(s, "\r\n"); continue; }
        const DllInstInfo *in = inst_by_code(r->code);
        if (!in && r->code >= 0x7000 && r->code < 0x7000 + nfunc) sput(s, funcs[r->code - 0x7000]);
        else if (!in) return E_InterFileDestroy;
        else sput(s, in->UserOperatorStr);
        for (int k = 0; k < r->n; k++) { operand_text(&r->op[k], op); if (!op[0]) return E_InterFileDestroy; sput(s, " "); sput(s, op); }
        sput(s, "\r\n");
    }
    return 0;
}
static long inte_bytes(uint8_t **out)
{
    long n = 8; for (int i = 0; i < ninte; i++) n += 3 + 7 * inte[i].n;
    n += n & 1;                                           /* whole words: the program sums the code by words */
    uint8_t *b = calloc(1, n), *p = b + 8; memcpy(b, "LTIC", 4); memcpy(b + 4, &ninte, 4);
    for (int i = 0; i < ninte; i++) {
        memcpy(p, &inte[i].code, 2); p[2] = inte[i].n; p += 3;
        for (int k = 0; k < inte[i].n; k++) {
            const OperandDetail *o = &inte[i].op[k];
            p[0] = o->OperandType; p[1] = o->RegType; memcpy(p + 2, &o->RegNo, 2); memcpy(p + 4, &o->OffsetNo, 2); p[6] = o->BitOffset; p += 7;
        }
    }
    *out = b; return n;
}
static int bytes_inte(const uint8_t *b, long n)
{
    if (n < 8 || memcmp(b, "LTIC", 4)) return E_InterFileDestroy;
    int cnt; memcpy(&cnt, b + 4, 4); const uint8_t *p = b + 8;
    free(inte); inte = calloc(cnt + 1, sizeof(Rec)); ninte = 0;
    for (int i = 0; i < cnt; i++) {
        if (p + 3 > b + n) return E_InterFileDestroy;
        Rec *r = &inte[ninte++]; memcpy(&r->code, p, 2); r->n = p[2]; p += 3;
        if (r->n > MAXOPND || p + 7 * r->n > b + n) return E_InterFileDestroy;
        for (int k = 0; k < r->n; k++, p += 7) {
            OperandDetail *o = &r->op[k]; o->OperandType = p[0]; o->RegType = p[1];
            memcpy(&o->RegNo, p + 2, 2); memcpy(&o->OffsetNo, p + 4, 2); o->BitOffset = p[6];
        }
    }
    return 0;
}
static int write_bytes(const char *path, const void *b, long n)
{
    FILE *f = open_path(path, "wb"); if (!f) return 0;
    fwrite(b, 1, n, f); fclose(f); return 1;
}

int LadToInte(const char *list, const LadNode *nodes, int rowCount, int *listCount, int *errRow, int *errCol)
{
    Str s = { 0 }; int err, el = 0; (void)list;
    *errRow = *errCol = 0;
    if (lad_to_text(nodes, rowCount, &s, &err, errRow, errCol) < 0) { *listCount = err; free(s.buf); return -1; }
    err = text_to_inte(s.buf, &el); free(s.buf);
    *listCount = ninte;
    return err ? -1 : 0;
}
int ListToInte(const char *list, int *listCount, int *listLength)
{
    char *t = read_file(list, NULL); int el = 0;
    if (!t) { *listLength = E_App_File_Folder; return -1; }
    int err = text_to_inte(t, &el); free(t);
    *listCount = el; *listLength = err;
    return err ? -1 : 0;
}
int SaveInte(const char *path, int *errCount)
{
    uint8_t *b; long n = inte_bytes(&b); int ok = write_bytes(path, b, n); free(b);
    *errCount = ok ? 0 : E_App_File_Folder; return ok ? 0 : -1;
}
int ReadInte(const char *path, int *errCount)
{
    long n; char *b = read_file(path, &n);
    if (!b) { *errCount = E_App_File_Folder; return -1; }
    *errCount = bytes_inte((uint8_t *)b, n); free(b);
    return *errCount ? -1 : 0;
}
int InteToList(const char *list, int *listCount, int *listLength, int *errCount)
{
    Str s = { 0 }; int err = ninte ? inte_to_text(&s) : E_InternalCodeNull;
    *listCount = ninte; *listLength = s.len; *errCount = 0;
    if (!err && !write_text(list, s.buf)) err = E_App_File_Folder;
    free(s.buf); return err;
}

/* block checks: FOR/NEXT, STL/STLE nesting, jump targets; the interrupt labels (I) are written to `list` */
int CheckInte(const char *list, int *listCount, int *listLength, int lineCount, const char *funcName)
{
    int fornext = 0, stl = 0; (void)lineCount; (void)funcName;
    *listCount = ninte; *listLength = 0;
    Str s = { 0 }; sput(&s, "");
    for (int i = 0; i < ninte && !*listLength; i++) {
        const DllInstInfo *in = inst_by_code(inte[i].code); const char *nm = in ? in->UserOperatorStr : "";
        if (!strcmp(nm, "FOR")) fornext++;
        else if (!strcmp(nm, "NEXT") && --fornext < 0) *listLength = E_NoMatchForNext;
        else if (!strcmp(nm, "STL")) stl = 1;
        else if (!strcmp(nm, "STLE") && !stl--) *listLength = E_NoMatchSTL_STLE;
        if (inte[i].code == LABEL_CODE && inte[i].op[0].BitOffset == 'I') {
            char t[32]; sprintf(t, "I%d %d\r\n", inte[i].op[0].RegNo, i); sput(&s, t);
        }
        for (int k = 0; k < inte[i].n && inte[i].code != LABEL_CODE; k++)
            if (inte[i].op[k].OperandType == OT_LabelKind) {
                int found = 0;
                for (int j = 0; j < ninte; j++)
                    if (inte[j].code == LABEL_CODE && inte[j].op[0].BitOffset == inte[i].op[k].BitOffset && inte[j].op[0].RegNo == inte[i].op[k].RegNo) found = 1;
                if (!found) { *listLength = E_NotExistLabel; *listCount = i; }
            }
    }
    if (!*listLength && fornext) *listLength = E_NoMatchForNext;
    if (list && *list) write_text(list, s.buf);
    free(s.buf);
    return 1;
}

/* the executable: the list compiled again into the intermediate code, written beside the list as the file the
   caller reads next (AppHelper.HelpFolder, "PLCActiveBasic.ini" in the same folder) */
int ListToExe(const char *list, int *listCount, int *listLength, int *errCount, int autoRun)
{
    char *t = read_file(list, NULL); int el = 0; (void)autoRun;
    *listCount = *listLength = *errCount = 0;
    if (!t) { *listCount = E_App_File_Folder; return -1; }
    int err = text_to_inte(t, &el); free(t);
    if (err) { *listCount = err; *errCount = el; return -1; }
    char path[1024]; snprintf(path, sizeof path, "%s", list);
    char *sl = strrchr(path, '/'), *bs = strrchr(path, '\\'); if (bs > sl) sl = bs;
    snprintf(sl ? sl + 1 : path, sizeof path - (sl ? sl + 1 - path : 0), "PLCActiveBasic.ini");
    uint8_t *b; long n = inte_bytes(&b); *listLength = (int)n;
    if (!write_bytes(path, b, n)) *listCount = E_App_File_Folder;
    free(b);
    return *listCount ? -1 : 0;
}
int InteToPro(int *codeLength, int *dataLength)
{
    uint8_t *b; *codeLength = (int)inte_bytes(&b); free(b); *dataLength = 0;
    return ninte > 0;
}

/* project head: base addresses and size + CRC16 of the executable (funcNameList) into valueList */
int ProToExe(const char *headerFile, unsigned headerFileSize, unsigned short funcPointSize, const char *funcNameList,
             const char *mirrorCode, const char *valueList, int *crc)
{
    long n = 0; char *exe = read_file(funcNameList, &n); (void)headerFile; (void)mirrorCode;
    if (!exe) { *crc = E_App_File_Folder; return -1; }
    uint8_t h[16]; memcpy(h, "LTPH", 4); memcpy(h + 4, &headerFileSize, 4); memcpy(h + 8, &funcPointSize, 2);
    uint32_t len = (uint32_t)n; memcpy(h + 10, &len, 4); uint16_t c = crc16((uint8_t *)exe, n); memcpy(h + 14, &c, 2);
    free(exe); *crc = 0;
    return write_bytes(valueList, h, 16) ? 0 : -1;
}

/* download image: the parts, each with its u32 length, XORed with the cipher, CRC16 at the end */
static int link_parts(const char *out, const char **parts, int np, const uint8_t *key, int *crc)
{
    Str s = { 0 }; long total = 0; uint8_t *img = NULL;
    for (int i = 0; i < np; i++) {
        long n = 0; char *b = read_file(parts[i], &n); if (!b) n = 0;
        img = realloc(img, total + 4 + n); uint32_t l = (uint32_t)n; memcpy(img + total, &l, 4);
        if (n) memcpy(img + total + 4, b, n);
        total += 4 + n; free(b);
    }
    for (long i = 0; key && i < total; i++) img[i] ^= key[i % 4];
    uint16_t c = crc16(img, total); img = realloc(img, total + 2); memcpy(img + total, &c, 2);
    int ok = write_bytes(out, img, total + 2); free(img); free(s.buf);
    *crc = ok ? 0 : E_App_File_Folder; return ok;
}
int SaveHeadFile1(const char *out, const char *a, const char *b, const char *c, const char *d, const char *e,
                  const uint8_t *key, int *crc)
{ const char *p[] = { a, b, c, d, e }; return link_parts(out, p, 5, key, crc); }
int SaveHeadFile2(const char *out, const char *b, const char *c, const char *d, const char *e, const uint8_t *key, int *crc)
{ const char *p[] = { b, c, d, e }; return link_parts(out, p, 4, key, crc); }
int EncryptHeadFile(const uint8_t *headerFile, const char *extHeadFile, const uint8_t *xorCode, int *crc)
{
    long n = 0; char *b = read_file(extHeadFile, &n); (void)headerFile;   /* the array's length is not passed: the file's */
    if (!b) { *crc = E_App_File_Folder; return 0; }
    for (long i = 0; i < n; i++) b[i] ^= xorCode[i % 4];
    *crc = crc16((uint8_t *)b, n); int ok = write_bytes(extHeadFile, b, n); free(b); return ok;
}

/* ---------- function blocks, G-code blocks, address files ---------- */
static void names_in(const void *list, int count, char (*dst)[21], int max, int *n)   /* char[count,256] (Ansi) */
{
    const char *p = list; *n = count < max ? count : max;
    for (int i = 0; i < *n; i++) snprintf(dst[i], 21, "%s", p + i * 256);
}
void FuncListEdit(const void *nameList, int count) { names_in(nameList, count, funcs, 64, &nfunc); }
void C_FuncbAddrEdit(const FuncEntry *e, int count)
{ for (int i = 0; i < count && i < 64; i++) { funcaddr[i] = e[i].FuncAddress; if (e[i].FuncName[0]) snprintf(funcs[i], 21, "%.20s", e[i].FuncName); } if (count > nfunc) nfunc = count < 64 ? count : 64; }
void GCodeListEdit(const void *nameList, int count) { names_in(nameList, count, gcodes, 32, &ngcode); }
void GCodeAddrEdit(const int *addrs, int count) { for (int i = 0; i < count && i < 32; i++) gaddr[i] = addrs[i]; }
static int regaddr[256]; static int nregaddr;
static void read_addrs(const char *f, int *dst, int max, int *n)   /* "name  hexaddr" lines */
{
    char *t = read_file(f, NULL), *p = t; *n = 0;
    while (p && *p && *n < max) {
        char *e = strchr(p, '\n'); char *sp = strstr(p, "  ");
        if (sp && (!e || sp < e)) dst[(*n)++] = (int)strtol(sp + 2, NULL, 16);
        p = e ? e + 1 : NULL;
    }
    free(t);
}
void ReadRegAddr(const char *fileName) { read_addrs(fileName, regaddr, 256, &nregaddr); }
void ReadFuncAddr(const char *fileName) { int n; read_addrs(fileName, funcaddr, 64, &n); }
void RegChange(void) { nregaddr = 0; }
void FreeSpaceIntePro(void) { }
void FreeSpaceInteCode(void) { free(inte); inte = NULL; ninte = 0; }
void FreeAuxiliaryTableListReg(void) { nregaddr = 0; }
int SaveFlowCode(const char *path) { uint8_t *b; long n = inte_bytes(&b); int ok = write_bytes(path, b, n); free(b); return ok; }
int OpenFlowCode(const char *path) { int e; return ReadInte(path, &e) == 0; }
