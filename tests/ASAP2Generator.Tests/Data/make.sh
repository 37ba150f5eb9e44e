#!/bin/sh
# Makes the symbol files that the tests read (committed; run again after changing the C files):
# ELF/DWARF 4 and 2 of mod1.c + mod2.c, one ELF without debug information, one whose only
# compile unit (assembler) has no entries, and a TI COFF2 file holding the sections of dwarf2.elf.
set -e
cd "$(dirname "$0")"
CC="gcc -m32 -ffreestanding -nostdlib -static -Wl,--build-id=none"
$CC -g -gdwarf-4 mod1.c mod2.c -o dwarf4.elf
# Inline strings only: the COFF reader takes no .debug_str.
$CC -g -gdwarf-2 -fno-merge-debug-strings mod1.c mod2.c -o dwarf2.elf
$CC mod1.c -o nodebug.elf
printf '.globl _start\n_start: ret\n' | $CC -g -gdwarf-4 -x assembler - -o asm.elf
python3 - dwarf2.elf ti.out <<'PY'
import struct, sys
elf = open(sys.argv[1], 'rb').read()
shoff, = struct.unpack_from('<I', elf, 32)
shnum, shstrndx = struct.unpack_from('<HH', elf, 48)
sh = [struct.unpack_from('<10I', elf, shoff + 40 * i) for i in range(shnum)]
name = lambda s: elf[sh[shstrndx][4] + s[0]:].split(b'\0')[0]
secs = [(name(s), elf[s[4]:s[4] + s[5]], s[3]) for s in sh
        if name(s) in (b'.text', b'.data', b'.debug_info', b'.debug_abbrev')]
strtab, hdrs, data = b'', b'', b''
pos = 22 + 48 * len(secs)
for n, body, addr in secs:
    if len(n) > 8:  # long names live in the string table, offset counted from its size word
        n, strtab = struct.pack('<II', 0, 4 + len(strtab)), strtab + n + b'\0'
    hdrs += struct.pack('<8s9I2H', n, addr, addr, len(body), pos + len(data), 0, 0, 0, 0, 0x20, 0, 0)
    data += body
head = struct.pack('<HHIIIHHH', 0xC2, len(secs), 0, pos + len(data), 0, 0, 0x0100, 0x9D)
open(sys.argv[2], 'wb').write(head + hdrs + data + struct.pack('<I', 4 + len(strtab)) + strtab)
PY
