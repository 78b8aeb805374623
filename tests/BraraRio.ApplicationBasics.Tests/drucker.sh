#!/usr/bin/env bash
# Starts a private CUPS (Debian cups-daemon, cups-client) on a free port of 127.0.0.1 with two printers
# without a device (file:///dev/null) for the page setup test: "Buero" (A4, A3, Letter) and
# "Etiketten" (A5, A4). Prints "listening on PORT" and keeps CUPS running until it is stopped.
# The tests reach it through CUPS_SERVER=127.0.0.1:PORT.
set -euo pipefail
d=$(mktemp -d)
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
mkdir -p "$d"/{spool,cache,state,log}
printf 'Listen 127.0.0.1:%s\n<Location />\nOrder allow,deny\nAllow all\n</Location>\n<Policy default>\n<Limit All>\nOrder deny,allow\n</Limit>\n</Policy>\n' "$port" > "$d/cupsd.conf"
printf 'ServerRoot %s\nRequestRoot %s/spool\nCacheDir %s/cache\nStateDir %s/state\nErrorLog %s/log/error_log\nFileDevice Yes\n' \
  "$d" "$d" "$d" "$d" "$d" > "$d/cups-files.conf"
# ppd NAME SIZE... (SIZE = name:width:height in points; the first is the default)
ppd() {
  local f="$d/$1.ppd"; shift
  printf '*PPD-Adobe: "4.3"\n*FormatVersion: "4.3"\n*FileVersion: "1.0"\n*LanguageVersion: English\n*LanguageEncoding: ISOLatin1\n*PCFileName: "TEST.PPD"\n*Manufacturer: "Test"\n*Product: "(Test)"\n*ModelName: "Test"\n*ShortNickName: "Test"\n*NickName: "Test"\n*PSVersion: "(3010.000) 0"\n*LanguageLevel: "3"\n*ColorDevice: False\n*DefaultColorSpace: Gray\n*FileSystem: False\n*Throughput: "1"\n*LandscapeOrientation: Plus90\n*TTRasterizer: Type42\n' > "$f"
  for key in PageSize PageRegion; do
    printf '*OpenUI *%s: PickOne\n*OrderDependency: 10 AnySetup *%s\n*Default%s: %s\n' $key $key $key "${1%%:*}" >> "$f"
    for s in "$@"; do IFS=: read -r n w h <<< "$s"; printf '*%s %s/%s: "<</PageSize[%s %s]>>setpagedevice"\n' $key "$n" "$n" "$w" "$h" >> "$f"; done
    printf '*CloseUI: *%s\n' $key >> "$f"
  done
  printf '*DefaultImageableArea: %s\n*DefaultPaperDimension: %s\n' "${1%%:*}" "${1%%:*}" >> "$f"
  for s in "$@"; do IFS=: read -r n w h <<< "$s"; printf '*ImageableArea %s/%s: "0 0 %s %s"\n*PaperDimension %s/%s: "%s %s"\n' "$n" "$n" "$w" "$h" "$n" "$n" "$w" "$h" >> "$f"; done
  echo "$f"
}
cupsd -f -c "$d/cupsd.conf" -s "$d/cups-files.conf" &
pid=$!
trap 'kill $pid 2>/dev/null; wait $pid 2>/dev/null; rm -rf "$d"' EXIT
trap 'exit 0' TERM INT
export CUPS_SERVER=127.0.0.1:$port
for _ in $(seq 100); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
lpadmin -p Buero -E -v file:///dev/null -P "$(ppd Buero A4:595:842 A3:842:1191 Letter:612:792)" 2>/dev/null
lpadmin -p Etiketten -E -v file:///dev/null -P "$(ppd Etiketten A5:420:595 A4:595:842)" 2>/dev/null
lpadmin -d Buero
echo "listening on $port"
wait $pid
