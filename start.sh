#!/bin/bash
# Starts pribeVik on this machine: MariaDB (db.sh), the services host (part 001) and the site
# (part 017), each an ASP.NET application under mono-fastcgi-server4, behind nginx on 127.0.0.1.
# Site: http://127.0.0.1:8080/   Services host: http://127.0.0.1:8081/
# (PRIBEVIK_SITE_PORT / PRIBEVIK_SERVICES_PORT move them; FastCGI listens 1000 above each.)
set -e
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
RUN=$ROOT/.run
mkdir -p "$RUN"
SITE_PORT=${PRIBEVIK_SITE_PORT:-8080}
SERVICES_PORT=${PRIBEVIK_SERVICES_PORT:-8081}
export MONO_IOMAP=all

dotnet build "$ROOT/pribeVik.sln" -v q -nologo >"$RUN/build.log" 2>&1 || { tail -20 "$RUN/build.log"; exit 1; }
"$ROOT/db.sh"

# Stop what an earlier start left running.
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
for app in site services smtp video push sms catalogue; do
  [ -f "$RUN/$app.pid" ] && kill "$(cat "$RUN/$app.pid")" 2>/dev/null || true
done
sleep 1

start_app() { # name, application root, fastcgi port[, further ",/vpath:root" applications]
  nohup fastcgi-mono-server4 --applications=/:"$2$4" --socket=tcp:127.0.0.1:"$3" --loglevels=Standard \
    >"$RUN/$1.log" 2>&1 &
  echo $! >"$RUN/$1.pid"
}
# The mail server of the mail settings (SmtpSetting: 127.0.0.1:8025): Debian's aiosmtpd, printing each mail to .run/smtp.log.
# Its line-length limit is raised, as common mail servers accept the long lines of the program's HTML mails.
nohup /usr/bin/python3 -u -c 'import sys, aiosmtpd.main, aiosmtpd.smtp; aiosmtpd.smtp.SMTP.line_length_limit = 1 << 20; aiosmtpd.main.main(sys.argv[1:])' \
  -n -l 127.0.0.1:8025 >"$RUN/smtp.log" 2>&1 &
echo $! >"$RUN/smtp.pid"
# The video service stand-in (setting VideoServiceURL: 127.0.0.1:8093), printing each room it creates to .run/video.log.
nohup /usr/bin/python3 -u "$ROOT/stubs/Video/video.py" >"$RUN/video.log" 2>&1 &
echo $! >"$RUN/video.pid"
# The push service of AndroidNotifyURL (127.0.0.1:8091) and the SMS gateway of IdmTokenAttributeService (127.0.0.1:8092):
# stand-ins printing what they receive to .run/push.log and .run/sms.log.
nohup /usr/bin/python3 -u "$ROOT/stubs/Push/push.py" 8091 >"$RUN/push.log" 2>&1 &
echo $! >"$RUN/push.pid"
nohup /usr/bin/python3 -u "$ROOT/stubs/SMS/sms.py" 8092 >"$RUN/sms.log" 2>&1 &
echo $! >"$RUN/sms.pid"
# The Ixberia distributor's punch-out catalogue (the seed's IxberiaSetup CSSUrl: 127.0.0.1:8094).
nohup /usr/bin/python3 -u "$ROOT/stubs/Ixberia/catalogue.py" 8094 >"$RUN/catalogue.log" 2>&1 &
echo $! >"$RUN/catalogue.pid"
start_app services "$ROOT/pribeVik.Services/src" $((SERVICES_PORT + 1000)) ",/c4ws:$ROOT/stubs/ERP" # with the ERP stand-in
start_app site "$ROOT/ServiceOrder/src" $((SITE_PORT + 1000))

cat >"$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $RUN/nginx-access.log;
  client_body_temp_path $RUN/nginx-body;
  fastcgi_temp_path $RUN/nginx-fastcgi;
  proxy_temp_path $RUN/nginx-proxy;
  uwsgi_temp_path $RUN/nginx-uwsgi;
  scgi_temp_path $RUN/nginx-scgi;
  client_max_body_size 100m;
  fastcgi_read_timeout 600s;
  server {
    listen 127.0.0.1:$SITE_PORT;
    root $ROOT/ServiceOrder/src;
    charset utf-8;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass 127.0.0.1:$((SITE_PORT + 1000)); }
  }
  server {
    listen 127.0.0.1:$SERVICES_PORT;
    root $ROOT/pribeVik.Services/src;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_pass 127.0.0.1:$((SERVICES_PORT + 1000)); }
  }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN" -e "$RUN/nginx-error.log"

for i in $(seq 1 90); do
  code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:$SITE_PORT/ || true)
  [ "$code" != "000" ] && [ "$code" != "502" ] && break; sleep 1
done
echo "pribeVik site: http://127.0.0.1:$SITE_PORT/LoginForm.aspx  (services host: http://127.0.0.1:$SERVICES_PORT/)"
