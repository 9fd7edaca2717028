#!/bin/sh
# Stand-in for the licence tool, a program outside this suite that the launcher starts in its licence
# mode (LicenseApp), in its RIP mode when the licence is refused (AppStarter) and for the agency licence
# page (AgLicensePageApp). It is not that tool: it checks and grants nothing. It only records its
# arguments, one run a line, in $RENTELIO_HOME/LicenseTool.args.
printf '%s\n' "$*" >> "${RENTELIO_HOME:-.}/LicenseTool.args"
