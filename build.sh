#!/usr/bin/env bash
# bash build.sh          - собрать программу, прибор-заглушку, тесты и stubs/ptyfix.so
# bash build.sh test ... - собрать и выполнить тесты (аргументы идут в xunit.console)
# bash build.sh start    - собрать и запустить прибор-заглушку на /tmp/ttyHART0 и программу
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
dotnet build tests/Tests.csproj -c Release -v q -nologo
export MONO_IOMAP=all
case "$1" in
test)
	shift
	runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
	status=0
	xvfb-run -a -s "-screen 0 1280x900x24" env LD_PRELOAD="$PWD/stubs/ptyfix.so" \
		mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -xml tests/bin/results.xml "$@" || status=$?
	grep -o '<assembly [^>]*' tests/bin/results.xml | sed -E 's/.* passed="([0-9]+)" failed="([0-9]+)".*/xunit: \1 passed, \2 failed/'
	exit $status
	;;
start)
	if [ -z "$DISPLAY" ]; then
		export DISPLAY=:99
		Xvfb :99 -screen 0 1280x900x24 & xvfb=$!
		sleep 1
	fi
	mono stubs/HartDevice/bin/Release/net48/HartDevice.exe /tmp/ttyHART0 & device=$!
	sleep 1
	LD_PRELOAD="$PWD/stubs/ptyfix.so" mono src/bin/Release/net48/HART_viewer.exe || true
	kill $device ${xvfb:-} 2>/dev/null || true
	;;
esac
