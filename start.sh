#!/bin/bash
# Starts Avilys as its user does, with what it needs on this machine: MariaDB (database avilys,
# user avilys), a connection profile in the application folder, the stand-ins (SMTP sink, SMS modem,
# KeyMaker service, and with "webservice" as first argument the data web service), then the launcher.
# Run as root after the build (`dotnet build Avilys.sln`); needs a display (DISPLAY, e.g. under Xvfb).
set -e
cd "$(dirname "$0")"
out=$PWD/out
export MONO_IOMAP=all

/etc/init.d/mariadb status >/dev/null || /etc/init.d/mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS avilys;
  CREATE USER IF NOT EXISTS 'avilys'@'localhost' IDENTIFIED BY 'avilys';
  CREATE USER IF NOT EXISTS 'avilys'@'127.0.0.1' IDENTIFIED BY 'avilys';
  GRANT ALL PRIVILEGES ON *.* TO 'avilys'@'localhost'; GRANT ALL PRIVILEGES ON *.* TO 'avilys'@'127.0.0.1';"
grep -q 'sms-device.example' /etc/hosts || echo '127.0.0.1 sms-device.example' >> /etc/hosts

mkdir -p /var/tmp/avilys-mail/{tmp,new,cur} /var/tmp/avilys-updates
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox /var/tmp/avilys-mail &
mono "$out/stubs/SmsModem/SmsModem.exe" 767 /var/tmp/avilys-sms.txt &
mono "$out/stubs/KeyMakerService/KeyMakerService.exe" http://127.0.0.1:8732/KeyMaker /var/tmp/avilys-updates &

profile="keymaker=http://127.0.0.1:8732/KeyMaker update=/var/tmp/avilys-updates"
if [ "$1" = webservice ]; then
  mono "$out/stubs/AvilysService/AvilysService.exe" http://127.0.0.1:8731/AvilysService /var/tmp/avilys-service.log &
  profile="$profile connection=UseWebService webservice=http://127.0.0.1:8731/AvilysService"
fi
mono "$out/tools/ProfileWriter.exe" "$out/app" $profile

(cd "$out/app" && mono AvilysLauncher.exe)
# The launcher ends soon after it has started the program; the stand-ins stay while the program runs.
sleep 5; while pgrep -f "$out/app/Avilys.exe" >/dev/null; do sleep 2; done
kill $(jobs -p) 2>/dev/null || true
