/* Linker script of the function blocks; FirmwarePatcher.ApplyVersionPatch puts in the addresses of the firmware
   version (@PATCH1@/2: public area and its length, @PATCH3@/4: RAM of the blocks and its length, @PATCH5@: code). */
MEMORY
{
    PUB (r)  : ORIGIN = @PATCH1@, LENGTH = @PATCH2@
    RAM (rw) : ORIGIN = @PATCH3@, LENGTH = @PATCH4@
    FUN (rx) : ORIGIN = @PATCH5@, LENGTH = 64K
}
/* The registers of the firmware that the blocks use (fb_variant.tpl declares them). */
PROVIDE(X = 0x20000000); PROVIDE(Y = 0x20000100); PROVIDE(M = 0x20000200); PROVIDE(S = 0x20001200);
PROVIDE(T = 0x20001600); PROVIDE(C = 0x20001700); PROVIDE(D = 0x20002000);
SECTIONS
{
    .pub : { __CFUN = .; KEEP(*(.pub*)) __CSTR = .; } > PUB
    .text : { __GFUN = .; *(.text*) *(.rodata*) } > FUN
    .data : { *(.data*) } > RAM AT > FUN
    __GSTR = LOADADDR(.data) + SIZEOF(.data);
    .bss (NOLOAD) : { *(.bss*) *(COMMON) } > RAM
    /DISCARD/ : { *(.comment) *(.ARM.attributes) }
}
