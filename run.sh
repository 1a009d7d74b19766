#!/usr/bin/env bash
# ./run.sh test    builds everything and runs the tests
# ./run.sh start   builds and starts TEMPerV21 with its stand-ins
# ./run.sh mail    runs the local mail server that start and the tests send to
# Scratch files (the PostgreSQL cluster, the stand-in thermometer's file, logs) go to $TMPDIR/temperv21.
set -e
cd "$(dirname "$0")"
root=$PWD
scratch=${TMPDIR:-/tmp}/temperv21
mkdir -p "$scratch"
export MONO_IOMAP=all

as_postgres() {
  if [ "$(id -u)" = 0 ]; then su postgres -c "$1"; else sh -c "$1"; fi
}

# PostgreSQL on the port of the connection string in src/App.config, with the accounts' schema.
database() {
  local data=$scratch/pg
  if [ ! -s "$data/PG_VERSION" ]; then
    mkdir -p "$data"
    [ "$(id -u)" = 0 ] && chown postgres "$scratch" "$data"
    as_postgres "initdb -D '$data' -A trust -U postgres" >/dev/null
  fi
  as_postgres "pg_ctl -D '$data' status" >/dev/null ||
    as_postgres "pg_ctl -D '$data' -o '-p 54320 -k $scratch' -l '$scratch/pg.log' -w start" >/dev/null
  PGOPTIONS='-c client_min_messages=warning' psql -h localhost -p 54320 -U postgres -q -f src/ServerTestBLL/UserInfo.sql
}

# SMTP with STARTTLS on localhost:2525 (src/App.config), with a certificate made here and put in Mono's
# trust store of this user; each mail is printed.
mail() {
  [ -s "$scratch/mail.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext subjectAltName=DNS:localhost -keyout "$scratch/mail.key" -out "$scratch/mail.pem" 2>/dev/null
  local trust=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/new-certs/Trust
  mkdir -p "$trust" && cp "$scratch/mail.pem" "$trust/$(openssl x509 -subject_hash -noout -in "$scratch/mail.pem").0"
  exec /usr/bin/python3 -u - "$scratch" <<'EOF'
import ssl, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Debugging
tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.set_ciphers('DEFAULT@SECLEVEL=0')
tls.load_cert_chain(sys.argv[1] + '/mail.pem', sys.argv[1] + '/mail.key')
Controller(Debugging(sys.stdout), hostname='localhost', port=2525, tls_context=tls, require_starttls=True,
           auth_exclude_mechanism=['LOGIN', 'PLAIN']).start()
while True: time.sleep(60)
EOF
}

case "$1" in
test)
  dotnet build tests/TEMPerV21.Tests.csproj -nologo -v q
  database
  export XDG_DATA_HOME=$scratch/test-settings
  rm -rf "$XDG_DATA_HOME"
  cd tests/bin/Debug/net48
  xvfb-run -a -s "-screen 0 1024x768x24" mono xunit.console.exe TEMPerV21.Tests.dll -noshadow
  ;;
start)
  dotnet build stubs/ServerTest/ServerTest.csproj -nologo -v q
  database
  trap 'kill $(jobs -p) 2>/dev/null' EXIT
  (cd stubs/ServerTest/bin/Debug/net48 && exec mono ServerTest.exe >"$scratch/server.log" 2>&1) &
  mail >"$scratch/mail.log" 2>&1 &
  export TEMPER_DEVICE=${TEMPER_DEVICE:-$scratch/device.txt} DOTMSN_PORT=${DOTMSN_PORT:-1863}
  [ -e "$TEMPER_DEVICE" ] || echo "TEMPerHUM_V1.2 23.5 45.0" > "$TEMPER_DEVICE"
  cd src/bin/Debug/net48
  mono TEMPerV21.exe
  ;;
mail)
  mail
  ;;
*)
  sed -n '2,5s/^# //p' "$0"
  exit 2
  ;;
esac
