#!/usr/bin/env bash
# Starts the SMTP stand-in of stubs/SmtpStub (not a real mail server) on 127.0.0.1 at the port of
# WebApi/appsettings.json EmailSettings, after making its TLS certificate (once) and adding it to
# the system's trusted certificates, so that EmailEngine's TLS connection is accepted.
set -euo pipefail
cd "$(dirname "$0")/.."
dir=stubs/SmtpStub
port=$(python3 -c 'import json;print(json.load(open("WebApi/appsettings.json"))["EmailSettings"]["Port"])')

if [ ! -f $dir/certs/smtp.crt ]; then
  mkdir -p $dir/certs
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=127.0.0.1" \
    -addext "subjectAltName=IP:127.0.0.1,DNS:localhost" -keyout $dir/certs/smtp.key -out $dir/certs/smtp.crt 2>/dev/null
fi
if ! cmp -s $dir/certs/smtp.crt /usr/local/share/ca-certificates/telnelor-smtp-stub.crt; then
  cp $dir/certs/smtp.crt /usr/local/share/ca-certificates/telnelor-smtp-stub.crt
  update-ca-certificates >/dev/null
fi

if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  dotnet build $dir/SmtpStub.csproj -v q -nologo >/dev/null
  nohup dotnet $dir/bin/Debug/net10.0/SmtpStub.dll >$dir/smtp-stub.log 2>&1 &
  for _ in $(seq 1 30); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 1; done
fi
