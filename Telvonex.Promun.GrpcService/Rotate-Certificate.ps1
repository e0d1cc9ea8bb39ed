# Rotate-Certificate.ps1: the service's companion script for certificate rotation, next to the service exe.
# Spawned by POST /admin/api/certificates/rotate-elevated, or run from an Administrator PowerShell on the server.
# Elevates (UAC) when needed, regenerates the HTTPS certificate through the exe's own --rotate-cert (elevated, that
# writes the PFX to ProgramData, re-grants its ACL and trusts the public certificate in LocalMachine\Root), then
# restarts the TelvonexPromunGrpcService service when it is installed. Windows only.
param(
    [Parameter(Mandatory = $true)]
    [string]$ExePath
)

$ErrorActionPreference = 'Stop'

$identity = [Security.Principal.WindowsIdentity]::GetCurrent()
$isAdmin = (New-Object Security.Principal.WindowsPrincipal($identity)).IsInRole([Security.Principal.WindowsBuiltInRole]::Administrator)
if (-not $isAdmin) {
    # Run this script again as Administrator and hand on its exit code.
    $elevated = Start-Process -FilePath 'powershell.exe' -Verb RunAs -Wait -PassThru -ArgumentList @(
        '-NoProfile', '-ExecutionPolicy', 'Bypass', '-File', "`"$PSCommandPath`"", '-ExePath', "`"$ExePath`"")
    exit $elevated.ExitCode
}

& $ExePath --rotate-cert | Write-Output
if ($LASTEXITCODE -ne 0) {
    Write-Error "$ExePath --rotate-cert failed (exit code $LASTEXITCODE)"
    exit $LASTEXITCODE
}

$service = Get-Service -Name 'TelvonexPromunGrpcService' -ErrorAction SilentlyContinue
if ($null -ne $service) {
    Restart-Service -Name 'TelvonexPromunGrpcService' -Force
    Write-Output 'TelvonexPromunGrpcService restarted.'
}
exit 0
