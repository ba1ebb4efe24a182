#!/bin/bash
# Builds and starts the site, then runs each job through nginx as a browser would.
cd "$(dirname "$0")/.."
setsid ./start.sh > start.log 2>&1 &
trap "kill -- -$!" EXIT
url=localhost:8080/src/exhistory.aspx
for i in $(seq 150); do curl -sf -o /dev/null $url && break; sleep 2; done
sql() { PGPASSWORD=om psql -q -h localhost -U om om -c "$1"; }
sql "DELETE FROM ex_history WHERE user_id IN (901, 902);
INSERT INTO ex_history SELECT 901, 2, timestamp '2026-01-01' + n * interval '1s', 'A' || (100 + n), 'BUY', n, 1 FROM generate_series(1, 25) n;
INSERT INTO ex_history VALUES (902, 2, '2026-01-01', 'OTHER', 'SELL', 1, 2)"
rm -f error.log
passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
field() { grep -oP "id=\"$1\" value=\"\K[^\"]*" <<< "$page"; }
post() { curl -s -b jar -c jar $url --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "$@"; }

page=$(curl -sL -b jar -c jar "localhost:8080/stubs/signin.aspx?user=901&group=2")
check view '[[ $page == *A101*A110* && $page != *A111* && $page != *OTHER* ]]'
page=$(post -d __EVENTTARGET=FTReportGridUC1%24gvReport -d __EVENTARGUMENT=Page%243)
check page '[[ $page == *A125* && $page != *A120* ]]'
sql "INSERT INTO ex_history VALUES (901, 2, '2026-01-02', 'A126', 'BUY', 1, 1)"
page=$(post -d btnRefresh=Refresh)
check refresh '[[ $page == *A126* && $page == *"divRefresh\" style=\"display:none"* ]]'
export=$(post -i -d FTReportGridUC1%24ibExport.x=1 -d FTReportGridUC1%24ibExport.y=1)
check export '[[ $export == *"attachment; filename=ExHistory.xls"*A101*A126* && ! -s error.log ]]'
post -o /dev/null -d FTReportGridUC1%24txtEmail=trader@example.com -d FTReportGridUC1%24btnEmail=E-mail
mail=$(< mail.log)
check email '[[ $mail == *"To: trader@example.com"*"Subject: Ex-History"*A101*A126* ]]'
rm jar
post -o /dev/null -d FTReportGridUC1%24txtEmail=nobody@example.com -d FTReportGridUC1%24btnEmail=E-mail
check "not signed in" '! grep -q nobody@ mail.log && grep -q BindExHistory error.log'
echo "$passed passed, $failed failed"
[ $failed = 0 ]
