#!/usr/bin/env bash
# Starts the program under Mono against the stand-ins: a data folder, an ini file, the sample
# Fenlefen Express install (stubs/FenlefenExpress), the iButton reader folder and the WinUSB
# placeholder. Runs under Xvfb when no DISPLAY is set. Variables that are already set win.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bin="$here/../src/bin/Debug/net48"
export VAM_DATA_FOLDER="${VAM_DATA_FOLDER:-$HOME/.vam/data/}"
export VAM_INI_FILE="${VAM_INI_FILE:-$VAM_DATA_FOLDER/config.ini}"
export VAM_READER_FOLDER="${VAM_READER_FOLDER:-$HOME/.vam/reader}"
export windir="$here/windows"
export MONO_IOMAP=all
mkdir -p "$VAM_DATA_FOLDER/Facilities" "$VAM_READER_FOLDER"
# The sample facilities are copied once, so a door renamed in a copy stays renamed.
for lld in "$here"/FenlefenExpress/Facilities/*.lld; do
  [ -e "$VAM_DATA_FOLDER/Facilities/$(basename "$lld")" ] || cp "$lld" "$VAM_DATA_FOLDER/Facilities/"
done
if [ ! -e "$VAM_INI_FILE" ] && [ -z "${VAM_NO_INI:-}" ]; then
  printf '[System]\nFenlefenEXEfolder=%s/FenlefenExpress/\nFacilityFolder=%s/Facilities/\n' "$bin" "$VAM_DATA_FOLDER" > "$VAM_INI_FILE"
fi
# Printing: the CUPS scheduler with its PDF printer (cups-pdf writes the files to ~/PDF).
if command -v cupsd >/dev/null; then
  lpstat -r 2>/dev/null | grep -q "is running" || { cupsd; sleep 1; }
  lpstat -p PDF >/dev/null 2>&1 || { lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF; } 2>/dev/null
fi
cd "$bin"
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "CydaNix System.exe" "$@"
fi
exec mono "CydaNix System.exe" "$@"
