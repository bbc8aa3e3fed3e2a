#!/usr/bin/env bash
# Builds the helper, then runs it under Mono from fresh copies of the output folder, as a user does.
set -u
cd "$(dirname "$0")/.."
dotnet build src -c Release -o /tmp/dcar-build >/dev/null || exit 1
passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
run() { d=$(mktemp -d); cp -r /tmp/dcar-build/. "$d"; out=$(cd "$d" && eval "$1"; MONO_IOMAP=all mono DisplayControlAutoRun.exe 2>&1); }

run :
check "registers the task with the full path and launches the utility" \
  'grep -qF "<Command>$d\\BRIVERIA Taichi Display Control.exe</Command>" "$d/Tasks/BRIVERIA Taichi Display Control" && grep -q "utility started" <<<"$out"'
run 'rm DisplayControlTask.xml'
check "no template: nothing registered or launched" '[ ! -e "$d/Tasks" ] && ! grep -q "utility started" <<<"$out"'
run 'echo "<Task>" > DisplayControlTask.xml'
check "template that does not parse: utility not launched" '! grep -q "utility started" <<<"$out"'

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
