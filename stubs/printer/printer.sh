#!/usr/bin/env bash
# Stand-in for the label printer: a private cupsd whose default queue "Labels" writes each job to
# $PRINTER_DIR/out.ps (a new temp folder when unset). Runs the command given, with CUPS_SERVER and
# TMPDIR set for it, then stops cupsd and exits with the command's status.
#   stubs/printer/printer.sh COMMAND [ARGS...]
set -u
dir=${PRINTER_DIR:-$(mktemp -d)}
mkdir -p "$dir/spool" "$dir/tmp" "$dir/cache" "$dir/state" "$dir/tmpdir"
chmod 777 "$dir"
cat > "$dir/cups-files.conf" <<CONF
SystemGroup root
User lp
Group lp
ServerRoot $dir
RequestRoot $dir/spool
TempDir $dir/tmp
CacheDir $dir/cache
StateDir $dir/state
ErrorLog $dir/error_log
AccessLog $dir/access_log
PageLog $dir/page_log
FileDevice Yes
CONF
cat > "$dir/cupsd.conf" <<CONF
Listen $dir/cups.sock
Browsing No
WebInterface No
<Location />
  Order allow,deny
  Allow localhost
</Location>
<Policy default>
  <Limit All>
    Order deny,allow
  </Limit>
</Policy>
CONF
setsid /usr/sbin/cupsd -f -c "$dir/cupsd.conf" -s "$dir/cups-files.conf" &
cupsd=$!
export CUPS_SERVER=$dir/cups.sock TMPDIR=$dir/tmpdir
until lpstat -r >/dev/null 2>&1; do sleep 0.1; done
# Right after start cupsd at times refuses a connection ("Bad file descriptor"): try again.
until lpadmin -p Labels -E -v "file://$dir/out.ps" -m drv:///sample.drv/generic.ppd 2>/dev/null; do sleep 0.1; done
lpadmin -d Labels
echo "printer: jobs go to $dir/out.ps" >&2
"$@"
status=$?
kill $cupsd
exit $status
