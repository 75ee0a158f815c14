#!/usr/bin/env bash
# Builds both projects, then runs CreateEventSource.exe under Mono as an installer runs it,
# each case against its own event-log folder, and checks exit codes, output and the folder.
set -u
cd "$(dirname "$0")/.."
dotnet build src/SyneDex.Common -c Release -nologo -v q || exit 1
dotnet build src/CreateEventSource -c Release -nologo -v q || exit 1
exe=src/CreateEventSource/bin/Release/net48/CreateEventSource.exe
root=$(mktemp -d)
trap 'rm -rf "$root"' EXIT
passed=0 failed=0
src="LinkFixer Service"

# fresh: a new, empty event-log folder for the next case
fresh() { log=$(mktemp -d -p "$root"); }

# ok NAME COMMAND...: one check, passed when COMMAND succeeds
ok() {
    if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}

# tool RC PATTERN ARGS...: runs the tool on $log; true when its exit code is RC and its output matches PATTERN
tool() {
    local rc=$1 pattern=$2 out got
    shift 2
    out=$(MONO_EVENTLOG_TYPE=local:$log mono "$exe" "$@"); got=$?
    [ "$got" = "$rc" ] && [[ $out == $pattern ]] || { echo "exit $got: $out"; false; }
}

fresh
ok "create registers the source" tool 0 "Successfully created event source: $src" /c "$src"
ok "create adds the source to the Application log" test -d "$log/Application/$src"
ok "create writes its entry" grep -rq "Successfully created event source: $src" "$log/Application"
ok "create of an existing source does nothing" tool 0 "" /c "$src"

ok "delete removes the source" tool 0 "Successfully deleted event source: $src" /d "$src"
ok "delete leaves no source behind" test ! -e "$log/Application/$src"
ok "delete of a missing source does nothing" tool 0 "" /d "$src"

fresh
ok "wrong argument count" tool 1 '*Create Syntax: CreateEventSource.exe /c "Event Source Name"
Delete Syntax: CreateEventSource.exe /d "Event Source Name"' /c
ok "unknown switch" tool 2 "*Invalid argument: /x" /x "$src"
ok "bad source name" tool 3 "*Invalid event source: 1bad" /c 1bad
ok "switch in upper case" tool 0 "Successfully created event source: $src" /C "$src"

log=$(mktemp -p "$root")
ok "create where the log can't be written" tool 4 "*Unable to create event log source: $src*" /c "$src"

fresh
tool 0 "*" /c "$src" && touch "$log/Application/$src/other"
ok "delete where the log refuses" tool 5 "*Unable to delete event log source: $src*" /d "$src"

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
