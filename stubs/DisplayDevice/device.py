#!/usr/bin/env python3
"""Stand-in for the display (stubs/DisplayDevice): a plain device that lets the serial code run.
Started by start-device.sh under socat, it talks on stdin/stdout, which socat joins to a pty.

Frames are HEADER, byte count, then that many bytes (command 0x80-0x84 and its data). Each frame
is appended as hex to OUTDIR/frames.log; writes go into register/VP memory and reads are answered
from it. A file request (0x8F 0x55 id: library id; 0x80 0xF5 0x5A speed idH idL: picture id) is
answered "OK", and every byte after it (the first within 3 s), until the line is quiet for --idle
seconds, is the file body, saved as OUTDIR/NNN_libID.bin or NNN_picID.bin (NNN counts the files
in arrival order). Bytes outside frames are dropped.
"""
import argparse
import os
import select

ap = argparse.ArgumentParser()
ap.add_argument('outdir')
ap.add_argument('--header', default='5AA5', help='frame header, hex')
ap.add_argument('--idle', type=float, default=0.1, help='quiet seconds that end a file')
args = ap.parse_args()
header = bytes.fromhex(args.header)
os.makedirs(args.outdir, exist_ok=True)
log = open(os.path.join(args.outdir, 'frames.log'), 'a', buffering=1)
seq = len([n for n in os.listdir(args.outdir) if n.endswith('.bin')])
regs, vps = bytearray(256), [0] * 0x10000
buf, body, kind = bytearray(), None, None


def save():
    global seq
    if not body:
        return
    seq += 1
    name = '%03d_%s.bin' % (seq, kind)
    with open(os.path.join(args.outdir, name + '.part'), 'wb') as f:
        f.write(body)
    os.replace(os.path.join(args.outdir, name + '.part'), os.path.join(args.outdir, name))


def handle(frame):
    """Answers one frame; returns the kind of file when it asks to send one."""
    log.write(' '.join('%02X' % b for b in frame) + '\n')
    cmd, d = frame[3], frame[4:]
    if cmd == 0x8F and len(d) >= 2 and d[0] == 0x55:
        return 'lib%d' % d[1]
    if cmd == 0x80 and len(d) >= 5 and d[0] == 0xF5 and d[1] == 0x5A:
        return 'pic%d' % (d[3] << 8 | d[4])
    if cmd == 0x80 and d:
        regs[d[0]:d[0] + len(d) - 1] = d[1:]
        del regs[256:]
    elif cmd == 0x81 and len(d) >= 2:
        data = bytes(regs[d[0]:d[0] + d[1]])
        os.write(1, header + bytes([3 + len(data), 0x81, d[0], len(data)]) + data)
    elif cmd == 0x82 and len(d) >= 2:
        addr = d[0] << 8 | d[1]
        for i in range(2, len(d) - 1, 2):
            vps[(addr + i // 2 - 1) & 0xFFFF] = d[i] << 8 | d[i + 1]
    elif cmd == 0x83 and len(d) >= 3:
        addr, n = d[0] << 8 | d[1], d[2]
        words = b''.join(vps[(addr + i) & 0xFFFF].to_bytes(2, 'big') for i in range(n))
        os.write(1, header + bytes([4 + 2 * n, 0x83, d[0], d[1], n]) + words)
    return None


while True:
    if not select.select([0], [], [], args.idle if body or body is None else 3)[0]:
        save()
        body = None
        buf.clear()  # a frame cut short is dropped, as the display times it out
        continue
    data = os.read(0, 65536)
    if not data:
        break
    if body is not None:
        body += data
        continue
    buf += data
    while body is None:
        i = buf.find(header)
        if i < 0:
            del buf[:-1]
            break
        del buf[:i]
        if len(buf) < 3 or len(buf) < 3 + buf[2]:
            break
        frame = bytes(buf[:3 + buf[2]])
        del buf[:3 + buf[2]]
        kind = handle(frame)
        if kind:
            body = bytearray(buf)
            buf.clear()
            os.write(1, b'OK')
save()
