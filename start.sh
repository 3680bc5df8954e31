#!/usr/bin/env bash
# Builds and starts the meter stand-in (stubs/MeterStub) and the program under Mono; the program
# talks to the stand-in over TCP on 127.0.0.1.
# Usage: ./start.sh [port]   (default 9000; under Xvfb: xvfb-run -a ./start.sh)
set -euo pipefail
cd "$(dirname "$0")"
port=${1:-9000}
dotnet build 002_Win6452007/Win645_2007.csproj -v q -nologo -clp:NoSummary
dotnet build stubs/MeterStub/MeterStub.csproj -v q -nologo -clp:NoSummary
out=002_Win6452007/bin/Debug/net48
# The program's first start would write 192.168.1.2 into this file and connect there: point the
# channel at this machine before it starts, unless the file already names 127.0.0.1 (the program
# saves it as UTF-16) and no port was given.
if [ $# -gt 0 ] || ! tr -d '\0' < "$out/ComPortDefaultValue.config" 2>/dev/null | grep -q '<IPAddress>127.0.0.1</IPAddress>'; then
    cat > "$out/ComPortDefaultValue.config" <<XML
<?xml version="1.0" encoding="utf-8"?>
<Root>
  <SerialPort>
    <PortName>COM1</PortName>
    <BaudRate>2400</BaudRate>
    <StopBits>1</StopBits>
    <DataBits>8</DataBits>
    <Parity>2</Parity>
    <WaitCloseTime>2</WaitCloseTime>
  </SerialPort>
  <InternetProtocol>
    <IPAddress>127.0.0.1</IPAddress>
    <IPPort>$port</IPPort>
  </InternetProtocol>
  <Choice>2</Choice>
</Root>
XML
fi
mono stubs/MeterStub/bin/Debug/net48/MeterStub.exe --port "$port" &
stub=$!
trap 'kill $stub' EXIT
cd "$out"
MONO_IOMAP=all mono Win645_2007.exe
