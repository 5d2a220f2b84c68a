#!/bin/bash
# Stands in for the printer: the PDF printer of CUPS (Debian's cups-daemon, cups-client and
# printer-driver-cups-pdf) as the default queue "PDF", so that the print preview (SimpleReport) and the
# Excel page setup find an installed printer under Mono. A page printed from the preview becomes a PDF file
# in ~/PDF of the user who printed it (cups-pdf's Out directory).
# Installs the packages when missing (as root), starts cupsd when it is not running, adds the queue when
# it is missing.
set -e
PPD=/usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
need=()
command -v cupsd >/dev/null || [ -x /usr/sbin/cupsd ] || need+=(cups-daemon)
command -v lpadmin >/dev/null || [ -x /usr/sbin/lpadmin ] || need+=(cups-client)
[ -f "$PPD" ] || need+=(printer-driver-cups-pdf)
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
export PATH="$PATH:/usr/sbin"
running() { LANG=C lpstat -r 2>/dev/null | grep -q "is running"; }
running || cupsd
for _ in $(seq 100); do running && break; sleep 0.1; done
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -P "$PPD" 2>/dev/null
    lpadmin -d PDF
    echo "Printer: queue PDF added (CUPS-PDF, output in ~/PDF)"
fi
