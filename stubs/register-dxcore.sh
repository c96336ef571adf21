#!/usr/bin/env bash
# A stand-in of DXCore's installation: registers DXCore in Mono's registry, as its installer
# would in Windows'. Usage: register-dxcore.sh REGISTRY_FOLDER VERSION INSTALL_FOLDER PLUGINS_FOLDER
# REGISTRY_FOLDER is what MONO_REGISTRY_PATH names; INSTALL_FOLDER should hold the stand-in's
# DevExpress.CodeRush.PlugInCore.dll. Mono keeps a key as a folder, its name in lower case.
set -eu
[ $# -eq 4 ] || { echo "usage: $0 REGISTRY_FOLDER VERSION INSTALL_FOLDER PLUGINS_FOLDER" >&2; exit 2; }
key="$1/LocalMachine/software/developer express/coderush for vs/$2"
mkdir -p "$key" "$4"
install=$(cd "$3" && pwd)
plugins=$(cd "$4" && pwd)
cat > "$key/values.xml" <<XML
<values>
<value name="InstallFolder" type="string">$install</value>
<value name="PluginsFolder" type="string">$plugins</value>
</values>
XML
echo "Registered DXCore $2: install folder $install, plug-ins folder $plugins"
