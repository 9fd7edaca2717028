#!/bin/sh
# Stand-in for the RIP program (and its printer and profile managers), outside this suite, that the
# launcher starts in its RIP, printer-manager and profile-manager modes (AppStarter). It is not that
# program: it prints nothing. It only records its arguments, one run a line, in $RENTELIO_HOME/Rip.args.
printf '%s\n' "$*" >> "${RENTELIO_HOME:-.}/Rip.args"
