#!/bin/bash
# Builds the package folder the FTP server (and the download API stand-in) serve, from the
# product stand-in (stubs/Product): product packages in Versionen/, database archives in
# Datenbanken/. Usage: build-packages.sh <target folder>
set -e
stubs=$(cd "$(dirname "$0")/.." && pwd)
target=${1:?target folder}
exe="$stubs/Product/bin/Debug/net48/ProductStandIn.exe"
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
mkdir -p "$target/Versionen" "$target/Datenbanken"

# the product: Server/ (updater, licensing tool, services), Client/, config files with the
# placeholders ConfigReplace fills, and the storage folder template
product="$work/product"
mkdir -p "$product/Server" "$product/Client" "$product/Workflow1/Storage_Kundenname"
for name in CaptureThis.Updater.exe LicensingTool38.exe valreza.Workflow.Services.Supervisor.Host.exe \
    valreza.Workflow.Services.Observation.Host.exe valreza.Workflow.Services.Station.Input.exe \
    valreza.Workflow.Services.Station.Ocr.exe valreza.Workflow.Services.Station.Recognition.exe \
    valreza.Workflow.Services.Statistic.exe valreza.Workflow.Services.Station.Export.exe valreza.ServiceGuard.exe; do
    cp "$exe" "$product/Server/$name"
done
cp "$exe" "$product/Client/LearningTool.exe"
cat > "$product/Server/valreza.Workflow.config" <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <connectionStrings>
    <add name="Workflow" connectionString="Data Source={{SqlServerInstance}};Initial Catalog=VALREZA_{{ProfilName}};User Id={{CtLogin}};Password={{CtPassword}}" />
  </connectionStrings>
  <appSettings>
    <add key="Profile" value="{{ProfilName}}" />
    <add key="WorkflowHost" value="{{MachineName}}" />
  </appSettings>
</configuration>
XML
cat > "$product/Client/valreza.Client.config" <<'XML'
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <appSettings>
    <add key="Server" value="{{MachineName}}" />
    <add key="SqlServer" value="{{SqlServerInstance}}" />
    <add key="Profile" value="{{ProfilName}}" />
  </appSettings>
</configuration>
XML
(cd "$product" && 7za a -tzip -bd "$target/Versionen/CaptureThis!_3.2.0_20240115_143000_R4711_Full.zip" . >/dev/null)
(cd "$product" && 7za a -tzip -bd "$target/Versionen/CaptureThis!_3.1.0_20231001_090000_R4500_Full.zip" . >/dev/null)
(cd "$product" && 7za a -tzip -bd "$target/Versionen/CaptureThis!_3.2.1_20240201_080000_R4800_Update.zip" Server >/dev/null)

# the prepared database: <product>.bak in the SQL Server stand-in's backup format
for version in 3.0.0 3.2.0; do
    db="$work/db-$version"
    mkdir -p "$db"
    cat > "$db/Buchhalter.bak" <<JSON
{"Format":"valreza-sql-standin-backup","DatabaseName":"Learning","LogicalFiles":["Learning","Learning_Log"],
 "Tables":{"Profiles":[{"DisplayName":"Kundenname"}],"Workflows":[{"Storage":"C:\\\\VALREZA\\\\Workflow1\\\\Storage_Kundenname"}]}}
JSON
    (cd "$db" && 7za a -tzip -bd "$target/Datenbanken/VALREZA_Buchhalter_$version.zip" Buchhalter.bak >/dev/null)
done
