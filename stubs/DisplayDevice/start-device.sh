#!/bin/sh
# Starts the display stand-in (stubs/DisplayDevice): socat makes a pty linked as PORT and runs
# device.py on its other end; what the display receives is kept in OUTDIR.
# Usage: start-device.sh OUTDIR [PORT] [device.py options]   (PORT: /dev/ttyUSB-display)
# Prints PORT=, PID= (stop it with kill PID) and LD_PRELOAD= (set it for the mono program,
# so that its SerialPort can set DTR/RTS and 6250000 baud on the pty).
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$(mkdir -p "${1:?usage: start-device.sh OUTDIR [PORT]}" && cd "$1" && pwd)
port=${2:-/dev/ttyUSB-display}
[ $# -gt 2 ] && shift 2 || set --
# A link left by a device that was killed points nowhere: it is removed.
[ -L "$port" ] && [ ! -e "$port" ] && rm -f "$port"
[ -e "$port" ] && { echo "$port is in use" >&2; exit 1; }
lib=$here/obj/ptymodem.so
if [ ! -f "$lib" ] || [ "$here/ptymodem.c" -nt "$lib" ]; then
    mkdir -p "$here/obj"
    gcc -shared -fPIC -O2 -o "$lib" "$here/ptymodem.c" -ldl
fi
socat pty,raw,echo=0,link="$port" EXEC:"python3 $here/device.py $out${*:+ $*}" \
    </dev/null >/dev/null 2>"$out/socat.log" &
pid=$!
i=0
until [ -e "$port" ]; do
    i=$((i + 1))
    [ $i -gt 100 ] && { cat "$out/socat.log" >&2; exit 1; }
    sleep 0.05
done
echo "PORT=$port"
echo "PID=$pid"
echo "LD_PRELOAD=$lib"
