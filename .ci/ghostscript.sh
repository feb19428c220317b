#!/usr/bin/env bash
# Makes Debian's Ghostscript (/usr/bin/gs, package ghostscript) visible to VALVIDEX the way its Windows
# code looks for it (ImageOutil.RecupererCheminGhostscript): the key HKLM\SOFTWARE\GPL Ghostscript\<version>
# with value GS_DLL in Mono's registry ($MONO_REGISTRY_PATH, else /etc/mono/registry), and a gswin32c.exe
# beside that DLL which is Debian's gs.
set -eu
version=$(gs --version | awk -F. '{printf "%d.%02d", $1, $2}')
dossier=/opt/gpl-ghostscript/bin
mkdir -p "$dossier"
ln -sf /usr/bin/gs "$dossier/gswin32c.exe"
cle="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/gpl ghostscript/$version"
mkdir -p "$cle"
cat > "$cle/values.xml" <<FIN
<values>
<value name="GS_DLL" type="string">$dossier/gsdll32.dll</value>
</values>
FIN
