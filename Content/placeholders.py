#!/usr/bin/env python3
"""Writes the placeholder content: blank textures of the sizes the drawing code implies, and
silent XACT files (settings, wave bank, sound bank) holding every cue name in AudioManager.cs.
Run from anywhere: python3 Content/placeholders.py"""
import os, re, struct, zlib

HERE = os.path.dirname(os.path.abspath(__file__))

def png(path, width, height, rgba):
    row = b"\0" + bytes(rgba) * width
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    data = b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 6, 0, 0, 0))
    data += chunk(b"IDAT", zlib.compress(row * height, 9)) + chunk(b"IEND", b"")
    open(os.path.join(HERE, "Textures", path + ".png"), "wb").write(data)

WHITE, CLEAR, DARK = (255, 255, 255, 255), (0, 0, 0, 0), (24, 24, 40, 255)
png("sheet", 32 * 36, 22 * 36, (255, 255, 255, 160))  # 32 x 22 tiles of 36 px
png("background", 432, 432, (40, 40, 64, 255))        # behind the 10 x 10 boards
png("background-2", 432, 432, (40, 40, 64, 255))
png("bar", 16, 386, WHITE)                             # stamina bar, 386 px at full
png("xp", 122, 32, WHITE)                              # menu and experience bar
png("backdrop", 640, 480, DARK)
png("logo", 640, 480, CLEAR)
png("title", 640, 480, CLEAR)
for i in range(1, 10):
    png("border-%d" % i, 4, 4, WHITE)                   # 4 px edges, stretched by DrawBorder

# Cue names, in the order AudioManager adds them.
source = open(os.path.join(HERE, "..", "src", "AudioManager.cs")).read()
cues = re.findall(r'(?:effects|themes)\.Add\(\w+\.\w+, "(\w+)"\);', source)

BANK = b"OCD"

def header(magic, version):
    return magic + struct.pack("<HHHIIB", 0, version, 0, 0, 0, 1)

def names(items):
    return b"".join(n.encode() + b"\0" for n in items)

# Settings: three categories and a few variables.
categories = ["Global", "Default", "Music"]
variables = [("SpeedOfSound", 1 | 2, 343.5, 0.0, 1000000.0), ("Distance", 4, 0.0, 0.0, 1000000.0),
             ("OrientationAngle", 4, 0.0, -180.0, 180.0)]
cat_data = b"".join(struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0xFFFF if i == 0 else 0, 0xB4, 1) for i in range(len(categories)))
var_data = b"".join(struct.pack("<Bfff", flags, a, b, c) for _, flags, a, b, c in variables)
head = header(b"XGSF", 42) + struct.pack("<7H", len(categories), len(variables), 0, 0, 0, 0, 0)
offset = len(head) + 11 * 4
cats_at, vars_at = offset, offset + len(cat_data)
cat_names_at = vars_at + len(var_data)
var_names_at = cat_names_at + len(names(categories))
xgs = head + struct.pack("<11I", cats_at, vars_at, 0, 0, 0, 0, cat_names_at, var_names_at, 0, 0, 0)
xgs += cat_data + var_data + names(categories) + names(v[0] for v in variables)
open(os.path.join(HERE, "Sounds", "OCD-Xbox.xgs"), "wb").write(xgs)

# Wave bank: one quarter second of 16-bit mono silence at 22050 Hz, shared by every cue.
rate, samples = 22050, 22050 // 4
wave = b"\0" * (samples * 2)
fmt = 0 | (1 << 2) | (rate << 5) | (2 << 23) | (1 << 31)
bank_data = struct.pack("<II", 0, 1) + BANK.ljust(64, b"\0") + struct.pack("<IIII", 24, 0, 4, 0)
entry = struct.pack("<IIIIII", samples << 4, fmt & 0xFFFFFFFF, 0, len(wave), 0, 0)
top = 4 + 4 + 4 + 5 * 8
xwb = b"WBND" + struct.pack("<II", 46, 44)
xwb += struct.pack("<10I", top, len(bank_data), top + len(bank_data), len(entry), 0, 0, 0, 0,
                   top + len(bank_data) + len(entry), len(wave))
xwb += bank_data + entry + wave
open(os.path.join(HERE, "Sounds", "WaveBank-Xbox.xwb"), "wb").write(xwb)

# Sound bank: a simple cue a name, each with a sound in category Default playing track 0.
cue_names = names(cues)
head = header(b"SDBK", 43)
head += struct.pack("<HHHHBHHH", len(cues), 0, 0, len(cues), 1, len(cues), len(cue_names), 0)
top = len(head) + 10 * 4 + 64
cues_at = top
names_at = cues_at + 5 * len(cues)
banks_at = names_at + len(cue_names)
sounds_at = banks_at + 64
head += struct.pack("<10I", cues_at, 0, names_at, 0, 0, 0, banks_at, 0, 0, sounds_at) + BANK.ljust(64, b"\0")
body = b"".join(struct.pack("<BI", 0, sounds_at + 12 * i) for i in range(len(cues)))
body += cue_names + BANK.ljust(64, b"\0")
body += b"".join(struct.pack("<BHBhBHHB", 0, 1, 0xB4, 0, 0, 0, 0, 0) for _ in cues)
open(os.path.join(HERE, "Sounds", "SoundBank-Xbox.xsb"), "wb").write(head + body)
print("%d cues" % len(cues))
