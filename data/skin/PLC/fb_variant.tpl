@PATCH1@
#define function
extern unsigned char X[], Y[], M[], S[], T[], C[];
extern short D[];
