/* Shared layouts of the structs that Firmware.PlcNativeMethods marshals to the stand-ins of Variety.dll
   (Variety.c) and Conversion.dll (Conversion.c). Sequential layout, natural alignment, Ansi chars (1 byte),
   as Mono/.NET marshal the C# declarations. */
#ifndef PLCNATIVE_H
#define PLCNATIVE_H
#include <stdint.h>
#include <stdio.h>

#define NCOL 12                 /* Ladder.DefaultColCount; column 11 holds the outputs */
#define MAXOPND 6               /* LadNode.MaxOperandCount */

typedef struct {                /* OperandCodeDetailType (PLCforms/NodesStruct.cs): 8 bytes */
    uint8_t OperandType;        /* NodeOperandTypeEnum */
    uint8_t RegType;            /* InternalRegTypeEnum */
    uint16_t RegNo;
    uint16_t OffsetNo;          /* index register: Zn = n, Vn = 10000 + n */
    uint8_t BitOffset;          /* bit of a word (D0.3), nibble count of KnM0, letter of a label */
} OperandDetail;

typedef struct {                /* OperandCodeType (PLCforms/OperandCodeType.cs): 16 bytes */
    OperandDetail Code;
    int32_t isWord;
    int32_t WordNum;
} OperandCode;

/* Ends each operand of LadNode.Operand but the last: '\0' in Variety.dll, but Mono copies a char[] only up to its
   first '\0', so the stand-in hands 1 and PlcNativeMethods puts the '\0' back */
#define OPND_END 1

typedef struct {                /* LadNode (PLCforms/LadNode.cs) */
    uint8_t NodeType, ConnectLineType, Step;
    uint16_t NodeInfo;          /* ErrCodeEnum */
    char Operator[33];
    char Operand[MAXOPND * 33]; /* operand i at i*33, OPND_END after each but the last, rest '\t' */
    int16_t InstCode;
    uint8_t OperandCodeNum;
    OperandCode OperandCode[MAXOPND];
    char Comment[256];
    void *obj;                  /* ArrayList obj, [MarshalAs(IUnknown)]: a null interface pointer */
} LadNode;

typedef struct {                /* Common.InfoStruct */
    char Info[33];
    int16_t RowIndex, ColIndex;
} InfoStruct;

#pragma pack(push, 1)
typedef struct {                /* InstructionHelp.Operand_InfoStruct: 94 bytes, byte aligned */
    uint8_t BitNotWord, WordNotDWord, ConstantType;
    uint8_t OperandType[30], BitObjType[30], WordObjType[30];
    uint8_t LabelType;
} OperandInfo;
#pragma pack(pop)

typedef struct {                /* InstructionHelp.Dll_InstInfoStruct */
    uint16_t OperatorCode;
    char UserOperatorStr[10];
    int32_t OperatorClass, InstType, InputType, TriggerType;
    uint8_t ConditionNum, OperandNum;
    OperandInfo Operand[MAXOPND];
} DllInstInfo;

typedef struct {                /* InstructionHelp.Dll_InstCodeStrStruct */
    char InstStr[30];
    uint16_t InstCodeNo;
} DllInstCode;

typedef struct {                /* PlcNativeMethods.FuncEntry */
    int32_t FuncAddress;
    char FuncName[20];
} FuncEntry;

/* enums of the C# side used here */
enum { ND_NONE, ND_LIN, ND_INML, ND_INOT, ND_EQ_Left, ND_EQ_Right, ND_GE_Left, ND_GE_Right, ND_NEQ_Left, ND_NEQ_Right,
       ND_NGE_Left, ND_NGE_Right, ND_DI, ND_NDI, ND_LABEL, ND_TMR, ND_CN_Top2, ND_CN_Top3, ND_CN_Mid, ND_CN_Frame,
       ND_CN_Bottom, ND_BOX, ND_OUT_Inst, ND_SET_Inst, ND_RST_Inst, ND_COMMENT, ND_G_Left, ND_G_Right, ND_LE_Left,
       ND_LE_Right, ND_UpPulse, ND_DownPulse, ND_OUTD_Inst, ND_DW_EQ_Left, ND_DW_EQ_Right, ND_DW_GE_Left,
       ND_DW_GE_Right, ND_DW_NEQ_Left, ND_DW_NEQ_Right, ND_DW_NGE_Left, ND_DW_NGE_Right, ND_DW_G_Left, ND_DW_G_Right,
       ND_DW_LE_Left, ND_DW_LE_Right, ND_Inv };
enum { LN_NONE, LN_UP, LN_DOWN, LN_BOTH };
enum { OT_None, OT_K16, OT_K32, OT_F32, OT_BitReg, OT_WordReg, OT_ShiftBitReg, OT_ShiftWordReg, OT_BitofWordReg,
       OT_WordRegbyBit, OT_BitofShiftWordReg, OT_WordRegbyShiftBit, OT_LabelKind };
/* Common.VarType (what CheckOperand reports) */
enum { VT_K16, VT_ADDR, VT_AddrEx, VT_AddrK, VT_AddrIK, VT_AddrKEx, VT_AddrIKEx, VT_Fun, VT_Label };
/* InstructionHelp enums */
enum { OC_None, OC_LD, OC_AND, OC_OR, OC_ANDLD, OC_ORLD, OC_MCS, OC_MCR, OC_Other, OC_Out };
enum { IT_None, IT_Input, IT_Output, IT_Label, IT_Descrip };
enum { IN_None, IN_NormalON, IN_NormalOFF, IN_Equal, IN_NotEqual, IN_Little, IN_Great, IN_GreatEqual, IN_LittleEqual,
       IN_DirectON, IN_DirectOFF, IN_UpPulse, IN_DownPulse, IN_DWEqual, IN_DWNotEqual, IN_DWLittle, IN_DWGreat,
       IN_DWGreatEqual, IN_DWLittleEqual, IN_SetON, IN_ResetOFF, IN_Inv };
/* ErrCodeEnum values used */
enum { E_OK = 0, E_NoInst = 100, E_InstPosErr = 101, E_InstErr = 103, E_LackOp = 104, E_OpTypeErr = 106,
       E_UnwantedOp = 107, E_OpValErr = 116, E_OpBanConstant = 125, E_OpBanLabel = 127, E_EleNotExist = 128,
       E_BitRangeErr = 130, E_FirstLetterErr = 131, E_ConstantRangeOver = 164, E_EleNoNumber = 171,
       E_NumOverSpecRange = 173, E_ConstantNoNum = 175, E_InterFileDestroy = 176, E_NotExistLabel = 185,
       E_XYNotOctLetter = 186, E_NoMatchForNext = 201, E_NoMatchSTL_STLE = 203, E_App_File_Folder = 1002,
       E_InternalCodeNull = 1039 };

static inline uint16_t crc16(const uint8_t *p, long n)   /* Modbus CRC16 */
{
    uint16_t c = 0xFFFF;
    for (long i = 0; i < n; i++) {
        c ^= p[i];
        for (int b = 0; b < 8; b++) c = (c & 1) ? (c >> 1) ^ 0xA001 : c >> 1;
    }
    return c;
}

/* Windows takes a backslash as well as '/' in a path, and the program builds its paths with backslashes */
static FILE *open_path(const char *path, const char *mode)
{
    char p[1024]; snprintf(p, sizeof p, "%s", path);
    for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
    return fopen(p, mode);
}

#endif
