# Sourced by stubs/start.sh and by the README's test command: builds the native stand-ins and
# sets the environment that runs the program with them under Mono.
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
for lib in setupapi cfgmgr32 advapi32; do
    gcc -shared -fPIC -O2 -o "$STUBS/setupapi/lib$lib.so" "$STUBS/setupapi/setupapi.c" || return 1
done
gcc -shared -fPIC -O2 -o "$STUBS/serial/libptymodem.so" "$STUBS/serial/ptymodem.c" -ldl || return 1
export LD_LIBRARY_PATH="$STUBS/setupapi${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export LD_PRELOAD="$STUBS/serial/libptymodem.so"
export MONO_IOMAP=all
mkdir -p "$HOME/Desktop"
