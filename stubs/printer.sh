#!/usr/bin/env bash
# Stand-in for the label printer: starts CUPS if it is not running and adds the CUPS-PDF printer
# "PDF" as the default printer. Printed pages land as PDF files in $HOME/PDF. Safe to run again.
command -v cupsd >/dev/null || { echo "printer.sh: cups is not installed" >&2; exit 1; }
pgrep -x cupsd >/dev/null || cupsd
for _ in $(seq 1 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 ||
  lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
