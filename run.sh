#!/usr/bin/env bash
# bash run.sh test   installs what a clean Debian lacks, builds ABM6.sln, starts MariaDB and Xvfb,
#                    makes the test database from 001_ABM6/Crete.txt and runs the tests under Mono.
# bash run.sh start  builds, starts MariaDB and Xvfb, and starts the program under Mono.
set -euo pipefail
cd "$(dirname "$0")"
mode="${1:-test}"
need=""
for c in mono:mono-complete Xvfb:xvfb mariadbd:mariadb-server xauth:xauth xprop:x11-utils; do
  command -v "${c%%:*}" >/dev/null || need="$need ${c#*:}"
done
# Calibri and Microsoft Sans Serif, the fonts of the screens, drawn near the widths they were laid out
# for: Carlito keeps Calibri's metrics, and fonts.conf draws Microsoft Sans Serif with Liberation Sans.
fc-list 2>/dev/null | grep -q Carlito || need="$need fonts-crosextra-carlito"
fc-list 2>/dev/null | grep -q 'Liberation Sans' || need="$need fonts-liberation"
export FONTCONFIG_FILE="$PWD/fonts.conf"
if [ "$mode" = start ] && ! command -v openbox >/dev/null; then need="$need openbox"; fi
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

# MariaDB on this machine, with the user and password that Amisys.ini names, over TCP; table
# names match without regard to case, as on the Windows servers the SQL was written for.
if ! mysqladmin ping --silent >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (setsid mysqld_safe --bind-address=127.0.0.1 --lower-case-table-names=1 >/dev/null 2>&1 &)
  for _ in $(seq 60); do mysqladmin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE USER IF NOT EXISTS 'amisys'@'%' IDENTIFIED BY 'YOUR_DB_PASSWORD';
          GRANT ALL PRIVILEGES ON *.* TO 'amisys'@'%' WITH GRANT OPTION; FLUSH PRIVILEGES;"

# A database made from Crete.txt the way frmNewCompany runs it: lines joined, USE in front.
make_db() {
  mysql -e "DROP DATABASE IF EXISTS \`$1\`; CREATE DATABASE \`$1\`;"
  { echo "USE \`$1\`;"; tr '\r\n' '  ' < 001_ABM6/Crete.txt; } | mysql
}

# Xvfb for the forms, wide enough for the main window's whole menu bar (at 1280 it dropped Setting and Help),
# and not reset when the last client leaves, so a part's Mono starting as the last one ends finds it open.
export DISPLAY="${DISPLAY:-:99}"
if ! xdpyinfo >/dev/null 2>&1 && ! pgrep -f "Xvfb $DISPLAY" >/dev/null; then
  (setsid Xvfb "$DISPLAY" -screen 0 1920x1080x24 -noreset >/dev/null 2>&1 &)
  # Forms made before the display answers fail for the whole run: wait for it.
  for _ in $(seq 30); do xdpyinfo >/dev/null 2>&1 && break; sleep 1; done
fi
# The menu handlers close the open screen through Form.ActiveForm, which Mono knows only from a
# window manager: the program gets one on a display that has none (as the Xvfb the tests leave).
if [ "$mode" = start ] && ! xprop -root _NET_SUPPORTING_WM_CHECK 2>/dev/null | grep -q 'window id'; then
  (setsid openbox >/dev/null 2>&1 &)
  for _ in $(seq 10); do xprop -root _NET_SUPPORTING_WM_CHECK 2>/dev/null | grep -q 'window id' && break; sleep 1; done
fi
export MONO_IOMAP=all
# The screens write and read dates dd/MM/yyyy and test an unset date against "01/01/0001": the
# en-GB short date (en-IN's is dd-MM-yyyy under Mono).
export LANG=en_GB.UTF-8

dotnet build ABM6.sln -nologo -v:q -clp:ErrorsOnly

# The company abm6, also the local database that Amisys.ini names ([Local] LocalDBName).
mysql -e "CREATE DATABASE IF NOT EXISTS abm6;"
if [ -z "$(mysql -N -e "SHOW TABLES FROM abm6")" ]; then
  make_db abm6
  # Its settings, as the New Company screen makes them: a copy of AMI.ini in the company's folder
  # with the company's code and name in [Company].
  mkdir -p 001_ABM6/bin/abm6 && cp 001_ABM6/bin/AMI.ini 001_ABM6/bin/abm6/abm6.ini
  sed -i '/^\[Company\]/,/^\[/{s/^CmpCode=.*/CmpCode=abm6/;s/^CmpName=.*/CmpName=ABM6/}' 001_ABM6/bin/abm6/abm6.ini
fi
if [ "$mode" = start ]; then
  exec mono 001_ABM6/bin/ABM6.exe
fi

# The runner sits beside the tests and runs them in its own domain, so that BaseDirectory ends
# with '/' as the program's does (the code reads BaseDirectory + "Amisys.ini").
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/*.{exe,dll,config} tests/ABM6.Tests/bin/
# The program's settings (App.config) are read in its domain, which is the runner's: they join its config.
sed -n '/<appSettings>/,/<\/appSettings>/p' 001_ABM6/App.config | sed -i '/<configuration>/r /dev/stdin' tests/ABM6.Tests/bin/xunit.console.exe.config
# libgdiplus 6.1 now and then frees a font twice while the finalizer thread deletes fonts, and Mono,
# aborting, can hang in its crash report. So the tests run in parts (by the first letter of their
# class; the last part takes every class the others leave), each on a new test database and in its
# own Mono, and a part that Mono aborts or that hangs runs again, up to three times.
db="${ABM6_TEST_DB:-abm6test}"   # the test database (TestDb.Name reads the same variable)
parts=("A B" "C D E F" "G H" "I" "J K L M N" "O Q" "P" "R" "S T")
if [ -n "${XUNIT_ARGS:-}" ]; then parts=(); fi
all=""
rc=0
for part in "${parts[@]}" rest; do
  args=()
  if [ "$part" = rest ]; then
    for p in ${parts[@]+"${parts[@]}"}; do for l in $p; do args+=(-nomethod "ABM6.Tests.$l*"); done; done
  else
    for l in $part; do args+=(-method "ABM6.Tests.$l*"); done
  fi
  for try in 1 2 3; do
    prc=0
    make_db "$db"
    rm -rf "tests/ABM6.Tests/bin/$db" "/tmp/$db-${part// /}.xml"
    timeout -k 20 900 mono tests/ABM6.Tests/bin/xunit.console.exe tests/ABM6.Tests/bin/ABM6.Tests.dll -appdomains denied -xml "/tmp/$db-${part// /}.xml" ${args[@]+"${args[@]}"} ${XUNIT_ARGS:-} || prc=$?
    [ "$prc" -ge 124 ] && [ "$try" != 3 ] || break
    echo "Mono ended the tests $part (exit $prc): running them again on a new test database"
  done
  [ "$prc" = 0 ] || rc=$prc
  if [ -f "/tmp/$db-${part// /}.xml" ]; then all="$all /tmp/$db-${part// /}.xml"; fi
done
python3 - $all <<'PY'
import sys, xml.etree.ElementTree as E
n = lambda k: sum(int(E.parse(f).getroot().find("assembly").get(k) or 0) for f in sys.argv[1:])
print(f"tests: {n('passed')} passed, {n('failed')} failed, {n('skipped')} skipped")
PY
exit $rc
