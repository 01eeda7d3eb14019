#!/usr/bin/env bash
# Job tests: each starts the program the way the README does (Mono, MONO_IOMAP=all, from a working
# folder that holds C:/Temp and the log folder) under Xvfb, and drives its window with xdotool as a
# user would. Prints 'N passed, N failed' and fails when any test fails.
set -u
[ -n "${DISPLAY:-}" ] || exec xvfb-run -a -s "-screen 0 1280x800x24" bash "$0" "$@"
here=$(cd "$(dirname "$0")" && pwd)
exe=$here/../src/bin/Debug/net48/BillingReconciliation.exe
data=$here/data
root=$(( $(xwininfo -root | sed -n 's/.*Window id: \(0x[0-9a-f]*\).*/\1/p') ))
passed=0; failed=0

x() { xdotool "$@" 2>/dev/null; }
# Prints the id of the visible top-level window titled $1 ("" for a message box), once it shows.
find_window() {
  for i in $(seq 60); do
    id=$(x search --onlyvisible --maxdepth 1 --name "^$1\$" | grep -vx "$root" | tail -1)
    [ -n "$id" ] && { echo "$id"; return 0; }
    sleep 0.5
  done
  return 1
}
click() { eval "$(x getwindowgeometry --shell "$1")"; x mousemove $((X + $2)) $((Y + $3)) click 1; sleep 0.5; }
choose_file() { id=$(find_window "$1") && x type --delay 10 "$2" && x key Return && sleep 1; }
choose_home() { id=$(find_window "Browse For Folder") && click "$id" 100 87 && click "$id" 175 296; }
confirm() { id=$(find_window "") && eval "$(x getwindowgeometry --shell "$id")" && click "$id" $((WIDTH / 2)) 52; }
output_box() { click "$main" 200 200; x key ctrl+a ctrl+c; sleep 0.5; xclip -o -selection clipboard | tr -d '\r'; }
logs() { cat "$work/C:/Users/${USER:-$(id -un)}/AppData/Local/LORDEVO/Logs/BillingReconciliationLogs/"*.log; }

start() {
  work=$(mktemp -d)
  mkdir -p "$work/C:/Temp" "$work/C:/Users/${USER:-$(id -un)}/AppData/Local/LORDEVO/Logs/BillingReconciliationLogs"
  (cd "$work" && HOME="$work" MONO_IOMAP=all exec mono "$exe" >"$work/console.txt" 2>&1) &
  app=$!
  main=$(find_window "Billing Reconciliation...Version 1.3.10") || return 1
  x windowsize "$main" 940 500; sleep 1
}
# Starts the job at radio button row $1 (y offset) and presses Start.
run_job() { start && click "$main" 768 "$1" && click "$main" 808 452; }
# Waits for the program to end after writing its report (Process.Start throws under Mono).
wait_end() { for i in $(seq 40); do kill -0 "$app" 2>/dev/null || return 0; sleep 0.5; done; return 1; }

check() {
  if "$2"; then passed=$((passed + 1)); echo "PASS $1"; else failed=$((failed + 1)); echo "FAIL $1"; fi
  kill "$app" 2>/dev/null; wait "$app" 2>/dev/null
}

test_start() {
  start || return 1
  out=$(output_box)
  echo "$out" | grep -q "^Application launch at " &&
    echo "$out" | grep -q '^Log file located at: C:\\Users\\.*\\BillingReconciliationLogs\\BillingReconciliation-....\...\...-..\...\...\.log$' &&
    logs | grep -q "^Application launch at "
}

test_workstations() {
  run_job 26 &&
    choose_file "Choose the Source File from Autotask" "$data/autotask.csv" &&
    choose_file "Choose the Compairson File for Workstations" "$data/ncentral.csv" &&
    choose_home && confirm && wait_end || return 1
  diff <(head -5 "$work/WorkstationReconciliation.csv") - <<'CSV' && grep -q '^"Excluded Companies:",,,,$' "$work/WorkstationReconciliation.csv"
"Name", Autotask Workstations, NCentral Workstations, Autotask Extras, NCentral Extras
"Corliss Fuel Group",2,2,,
"Pennock Floor Supply",5,2,3,
"Tenvik, Ltd.",3,4,,1
"Totals:",10,8,3,1
CSV
}

test_edr() {
  run_job 51 &&
    choose_file "Choose the Source File from Autotask" "$data/autotask.csv" &&
    choose_home && confirm && confirm && wait_end &&
    grep -qx "TOTAL EDRs: ,11" "$work/EDRCount.csv"
}

# A cancelled file chooser, then a cancelled folder dialog: no report, no crash, no message box.
test_edr_cancel() {
  run_job 51 && find_window "Choose the Source File from Autotask" >/dev/null && x key Escape && sleep 1 &&
    choose_home && confirm && sleep 2 && kill -0 "$app" || return 1
  click "$main" 808 452 && choose_file "Choose the Source File from Autotask" "$data/autotask.csv" &&
    find_window "Browse For Folder" >/dev/null && x key Escape && sleep 2 &&
    [ -z "$(x search --onlyvisible --maxdepth 1 --name '^$' | grep -vx "$root")" ] &&
    kill -0 "$app" && ! ls "$work"/*.csv 2>/dev/null
}

test_ingram() {
  run_job 76 &&
    choose_file "Choose the Source File from Autotask" "$data/ingram-autotask.csv" &&
    choose_file "Choose the Source File from Ingram-Micro" "$data/ingram.csv" &&
    choose_home && confirm || return 1
  dots=....................................................
  expected=$(printf '%s\n' "$dots" ", 1" "Pennocks Floor Supply$dots" "Exchange Online (Plan 1), 4" \
    "O365 Enterprise E3, 2" "Tevnik, Ltd.$dots" "Microsoft 365 Business Standard, 6")
  for i in $(seq 10); do
    sleep 1
    [ "$(output_box | sed -n '/^Ingram---/,$p' | tail -n +2)" = "$expected" ] && break
  done
  [ "$(output_box | sed -n '/^Ingram---/,$p' | tail -n +2)" = "$expected" ] &&
    logs | grep -qx "Unknown Client Co was unable to mapped to a common term..." &&
    [ -f "$work/C:/Temp/termConversion.txt" ]
}

check "start: the window opens and logs its launch" test_start
check "Autotask to NCentral Contract writes the workstation report" test_workstations
check "Count EDR Licenses writes the EDR total" test_edr
check "Count EDR Licenses stops when a dialog is cancelled" test_edr_cancel
check "Autotask to Ingram lists both sides' subscriptions" test_ingram
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
