#!/bin/bash
# Runs melnolix.exe's jobs as a station does, against stubs/sfc_service.py on a free local port.
cd "$(dirname "$0")/.."
dotnet build src -v q -nologo || exit 1
work=$(mktemp -d)
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
python3 -u stubs/sfc_service.py "$port" > "$work/service.log" 2>&1 &
service=$!
trap 'kill $service; rm -rf "$work"' EXIT
cp src/bin/Debug/net48/* "$work"
printf '[setting]\nurl=http://127.0.0.1:%s/SFCWebService/SFCWebService.asmx\nstation=ST1\n' "$port" > "$work/melnolix.ini"
cd "$work"
sleep 1
passed=0 failed=0

run() {  # run <args>: sets $out and $rc
    out=$(MONO_IOMAP=all mono melnolix.exe "$@" 2>&1); rc=$?
}
check() {  # check <name> <expected rc> <pattern in output>...
    local name=$1 want=$2 ok=1; shift 2
    [ "$rc" = "$want" ] || ok=0
    for p in "$@"; do grep -qF -- "$p" <<< "$out" || ok=0; done
    if [ $ok = 1 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name (exit $rc)"; echo "$out"; fi
}
served() { out=$(cat service.log); }

run
check "usage" 1 "usage:" "melnolix.exe <func> <SN file name>"

echo SN100 > sn.txt
run 1 sn.txt
check "station check passes for a new SN" 0 "check ssn station pass"
served; check "service got the SN and station" 0 "CheckSSN_NEW strSN=SN100 station=ST1"

run 1 nofile.txt
check "missing SN file" 1 "get sn form file fail:nofile.txt"

mv melnolix.ini full.ini; printf '[setting]\nstation=ST1\n' > melnolix.ini
run 1 sn.txt
check "no service url" 1 "call sfc web service fail"
mv full.ini melnolix.ini

printf '[info]\nsn=SN200\nresult=PASS\nerrorcode=0\n[data]\nitem=volt,curr,temp\nvalue=1.5,0.2,35\n' > sn.ini
run 2 sn.ini
check "upload test result" 0 "upload sfc data pass"
served; check "service got each item with its value, then the result" 0 \
    "strSSN=SN200 testresult=PASS" "testitem=volt testvalue=1.5" "testitem=curr testvalue=0.2" \
    "testitem=temp testvalue=35" "SaveSSN_NEW strSSN=SN200 strEventPoint=ST1 strIspass=PASS strFailcode=0"

printf '[info]\nsn=SN300\nresult=PASS\nerrorcode=0\n[data]\nitem=volt,curr\nvalue=1.5\n' > short.ini
run 2 short.ini
check "fewer values than items" 1 "upload sfc data fail"

printf '[info]\nsn=SN100\nresult=FAIL\nerrorcode=E17\n[data]\nitem=volt\nvalue=9\n' > bad.ini
run 2 bad.ini
run 1 sn.txt
check "station check after a failed result" 1 "FAIL msg:SN SN100 failed at station ST1, fail code E17" "check ssn station fail"

printf '[info]\nsn=CT1\nresult=PASS\nerrorcode=0\n[data]\nvalue=12.75\n' > sfcdata.log
run 3 sfcdata.log
check "upload carton weight" 0 "weight upload sfc data pass"
served; check "service got the weight as sent" 0 "CartonWeight_Upload strSN=CT1 weight=12.75" "SaveSSN_NEW strSSN=CT1"

printf '[info]\nsn=CT2\nresult=PASS\nerrorcode=0\n[data]\nvalue=heavy\n' > word.log
run 3 word.log
check "weight that is not a number" 1 "weight upload sfc data fail"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
