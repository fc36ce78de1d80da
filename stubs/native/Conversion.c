/* Stand-in for Conversion.dll (declared in Firmware.PlcNativeMethods,
   src/Firmware/PlcNativeMethods.cs): expression check, the cam
   curves of the cam dialogs, the G-code point list and executable, and the system-file encryption. */
#include <ctype.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "plcnative.h"

typedef struct { int32_t CamContNum; float ZhuPulseXiShu, CongPulseXishu; int32_t XiangWeiYidong; float CongCurPos,
                 CongFankuiPos; int32_t RealMasterRunPulse; } CUSTOMCAM;
typedef struct { int32_t MasterPulsePos, SlavePulsePos, LineType; float LineStart, LineEnd; } CUSTOMCAMDATA;
typedef struct { float Jasu_Distance, Tonsu_Distance, Jiansu_Distance, Waite_Distance, Goback_Distance, WaiteStar_Distance,
                 SiGan_Distance, SongliaoPosition, DaoJuPosition, LiaoDistance, Xishu, XiangWeiDistance, QieTaiCurPosion,
                 RealCutDistance, RealZhuDisc_PerRound, QieTaiRealRunDistance; int32_t QieTaiRunCurDuan; float SeBiaoProtec;
                 int32_t SeBiaoOutCount, daoDuan; float QieDaoHou, XiaoZhunLiaoChang; } PURSUE;
typedef struct { float LiaoDistance, Synangle, SongliaoPosition, XiangWeiDistance, DaoJuPosition, QieTaiCurPosion;
                 int32_t QieDaoNum; float XiangWeiBuCangFanWei, SeBiaoProtec; int32_t ZeroDaoNum, SeBiaoOutCount, JianQieNum;
                 float QingLingXiangwei; } ROOLCUT;
typedef struct { int32_t ZhuPuluse_PerRound; float ZhuGearRatio, ZhuDistance_PerRound; int32_t CongPuluse_PerRound;
                 float CongGearRatio, CongDistance_PerRound; int32_t CongOutPulseNum, CongOutPUlseDir, CongOutFre;
                 float CongOutValue; int32_t ErrCode; float XiangWeiBuCSpeed; int32_t Kp, WorMode, CutMode, PulseOutSel,
                 ZhuBangDing; float XuNiSpeed, XuNiSpeedPerSecond; int32_t CAMStatue, ZhuBangDingFu, FeiChePulse, CurStep,
                 ALarmCode; } CAMDATA;
typedef struct { uint8_t Mode; float Velocity, Acceleration, Deceleration; } MotionSettings;   /* CutterData.MotionSettings */

/* a parenthesised expression of the instruction editor: balanced brackets, upper case, single spaces */
int CheckCode(char *code, char *errMessage, int *errLine)
{
    int depth = 0, line = 0; char *w = code;
    *errLine = -1; if (errMessage) errMessage[0] = 0;
    for (char *r = code; *r; r++) {
        if (*r == '\n') line++;
        if (*r == '(') depth++;
        if (*r == ')' && --depth < 0) break;
        if ((*r == ' ' || *r == '\t') && (w == code || w[-1] == ' ')) continue;
        *w++ = (char)toupper((unsigned char)(*r == '\t' ? ' ' : *r));
    }
    *w = 0;
    if (depth) { *errLine = line; if (errMessage) strcpy(errMessage, "()"); return 0; }
    return 1;
}

/* slave position over one master revolution: the segments of calPara, linear or sine-shaped (LineType 1) */
int CustomizeFun(CUSTOMCAM preCam, const CUSTOMCAMDATA *calPara, int dataCount, float runR, float *result)
{
    int n = (int)runR; if (n <= 0 || dataCount <= 0) return 0;
    int last = calPara[dataCount - 1].MasterPulsePos; if (last <= 0) return 0;
    for (int i = 0; i < n; i++) {
        float m = (float)last * i / n, y = 0;
        for (int k = 0; k < dataCount; k++) {
            int m0 = k ? calPara[k - 1].MasterPulsePos : 0, m1 = calPara[k].MasterPulsePos;
            float s0 = k ? (float)calPara[k - 1].SlavePulsePos : 0, s1 = (float)calPara[k].SlavePulsePos;
            if (m >= m0 && m <= m1 && m1 > m0) {
                float t = (m - m0) / (m1 - m0);
                if (calPara[k].LineType == 1) t = (1 - cosf((float)M_PI * t)) / 2;
                y = s0 + (s1 - s0) * t; break;
            }
        }
        result[i] = y * preCam.CongPulseXishu;
    }
    return 1;
}
/* flying-saw profile: accelerate, synchronous, decelerate, return; pointResult[i][0..1] = master, slave position */
int PursueFun(PURSUE p, int dataCount, float runR, float *pointResult)
{
    float seg[4] = { p.Jasu_Distance, p.Tonsu_Distance, p.Jiansu_Distance, p.Goback_Distance }, total = 0;
    for (int k = 0; k < 4; k++) total += seg[k];
    if (dataCount <= 0 || total <= 0) return 0;
    for (int i = 0; i < dataCount; i++) {
        float m = runR * i / dataCount, x = m * total / (runR > 0 ? runR : 1), s;
        if (x < seg[0]) s = x * x / (2 * seg[0]);
        else if (x < seg[0] + seg[1]) s = seg[0] / 2 + (x - seg[0]);
        else if (x < seg[0] + seg[1] + seg[2]) { float d = x - seg[0] - seg[1]; s = seg[0] / 2 + seg[1] + d - d * d / (2 * seg[2]); }
        else { float top = seg[0] / 2 + seg[1] + seg[2] / 2; s = top * (1 - (x - total + seg[3]) / seg[3]); }
        pointResult[2 * i] = m; pointResult[2 * i + 1] = s * (p.Xishu ? p.Xishu : 1);
    }
    return 1;
}
/* rotary cutter: the knife turns 1/QieDaoNum of a revolution per cut length; pointResult[i][0..1] = material, angle */
int RoolcutFun(CAMDATA cam, ROOLCUT in, int dataCount, float runR, float *pointResult)
{
    int knives = in.QieDaoNum > 0 ? in.QieDaoNum : 1;
    if (dataCount <= 0 || in.LiaoDistance <= 0) return 0;
    for (int i = 0; i < dataCount; i++) {
        float m = in.LiaoDistance * i / dataCount;
        pointResult[2 * i] = m;
        pointResult[2 * i + 1] = 360.0f / knives * m / in.LiaoDistance * (runR > 0 ? runR / 360.0f : 1) * (cam.CongGearRatio ? cam.CongGearRatio : 1);
    }
    return 1;
}

/* ---------- G code: one point per line with G/X/Y/Z/F words ---------- */
typedef struct { int g; float x, y, z, f; } GPt;
static GPt *gpts; static int ngpts, curline;
static int parse_gcode(const char *g)
{
    free(gpts); gpts = NULL; ngpts = 0; GPt cur = { 0 };
    for (const char *p = g; p && *p;) {
        const char *e = strchr(p, '\n'); int any = 0;
        for (const char *q = p; q < (e ? e : p + strlen(p)); q++) {
            char c = (char)toupper((unsigned char)*q); char *end; float v;
            if (!strchr("GXYZF", c)) continue;
            v = strtof(q + 1, &end); if (end == q + 1) continue;
            if (c == 'G') cur.g = (int)v; else if (c == 'X') cur.x = v; else if (c == 'Y') cur.y = v; else if (c == 'Z') cur.z = v; else cur.f = v;
            any = 1; q = end - 1;
        }
        if (any) { gpts = realloc(gpts, sizeof(GPt) * (ngpts + 1)); gpts[ngpts++] = cur; }
        p = e ? e + 1 : NULL;
    }
    return ngpts;
}
int GetGCodePointList(const char *gcode, MotionSettings *pointList, int *size)
{
    int n = parse_gcode(gcode), max = size[0];
    for (int i = 0; i < n && i < max; i++) {
        pointList[i].Mode = (uint8_t)gpts[i].g; pointList[i].Velocity = gpts[i].f;
        pointList[i].Acceleration = pointList[i].Deceleration = i ? fabsf(gpts[i].f - gpts[i - 1].f) : gpts[i].f;
    }
    size[0] = n < max ? n : max; return n > 0;
}
void SetCurLine(int line) { curline = line; }
void GetXYZ(float *xyz)
{
    if (curline < 0 || curline >= ngpts) { xyz[0] = xyz[1] = xyz[2] = 0; return; }
    xyz[0] = gpts[curline].x; xyz[1] = gpts[curline].y; xyz[2] = gpts[curline].z;
}
int Test01(int *count) { *count = ngpts; return ngpts > 0; }
static int write_all(const char *path, const void *b, long n)
{ FILE *f = open_path(path, "wb"); if (!f) return 0; fwrite(b, 1, n, f); fclose(f); return 1; }
int gCodeExe(const char *gcode, const char *filePath)
{
    parse_gcode(gcode);
    return write_all(filePath, gpts, (long)sizeof(GPt) * ngpts);
}
/* the G-code download file: the block count, then for each block (its file GcodeTmp<i>.nc, path i of list,
   char[count,256], Ansi) its move count and its moves as gCodeExe writes them; size[i] = the block's bytes */
static char gnames[32][21]; static int ngnames, gfaddr[64];
int GreateGCodeExe(const char *filePath, const char *list, int funNum, int *size)
{
    FILE *f = open_path(filePath, "wb"); if (!f) return 0;
    fwrite(&funNum, 4, 1, f);
    for (int i = 0; list && i < funNum; i++) {
        FILE *g = open_path(list + i * 256, "rb"); long n = 0;
        if (g) { fseek(g, 0, SEEK_END); n = ftell(g); fseek(g, 0, SEEK_SET); }
        char *t = calloc(1, n + 1); if (g) { n = (long)fread(t, 1, n, g); fclose(g); }
        parse_gcode(t); free(t); fwrite(&ngpts, 4, 1, f); fwrite(gpts, sizeof(GPt), ngpts, f);
        if (size) size[i] = 4 + (int)sizeof(GPt) * ngpts;
    }
    fclose(f); return 1;
}
void G_FuncListEdit(const char *nameList, int count)
{ ngnames = count < 32 ? count : 32; for (int i = 0; i < ngnames; i++) snprintf(gnames[i], 21, "%.20s", nameList + i * 256); }
void G_C_FuncAddrEdit(const FuncEntry *e, int count) { for (int i = 0; i < count && i < 64; i++) gfaddr[i] = e[i].FuncAddress; }

/* ---------- system files ---------- */
int EncryptSysFile(const char *sysFilePath, const char *customFilePath, const uint8_t *passwordList, int *size)
{
    FILE *f = open_path(sysFilePath, "rb"); if (!f) { *size = 0; return 0; }
    fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
    uint8_t *b = malloc(n + 2); n = (long)fread(b, 1, n, f); fclose(f);
    for (long i = 0; i < n; i++) b[i] ^= passwordList[i % 8];
    uint16_t c = crc16(b, n); memcpy(b + n, &c, 2);
    int ok = write_all(customFilePath, b, n + 2); free(b); *size = (int)n + 2; return ok;
}
int EnSysFile(uint8_t *data, int size, int *sign)
{
    *sign = crc16(data, size);
    for (int i = 0; i < size; i++) data[i] ^= (uint8_t)(*sign >> (8 * (i & 1)));
    return 1;
}
