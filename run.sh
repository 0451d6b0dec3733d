#!/usr/bin/env bash
# Installs what is missing, builds with the machine's dotnet SDK, and runs the tests
# (./run.sh test) or the example (./run.sh example) under a 32-bit Mono: the wrappers read the
# engine's blocks at 4-byte slots, so IntPtr.Size must be 4.
set -euo pipefail
cd "$(dirname "$0")"

case "$(dpkg --print-architecture)" in
	amd64) arch=i386 ;;
	arm64) arch=armhf ;;
	*) arch=$(dpkg --print-architecture) ;;
esac
mono32=${MONO32_DIR:-$HOME/.cache/pdsdotnetctl-mono-$arch}

packages=(mono-devel "libc6:$arch" "zlib1g:$arch" "libgssapi-krb5-2:$arch")
if [ "$(dpkg-query -W -f='${db:Status-Status}\n' "${packages[@]}" 2>/dev/null | sort -u)" != installed ]; then
	dpkg --add-architecture "$arch"
	apt-get update
	apt-get install -y --no-install-recommends "${packages[@]}"
fi
if [ ! -f "$mono32/config" ]; then
	debs=$(mktemp -d)
	(cd "$debs" && apt-get download "mono-runtime-sgen:$arch" "mono-runtime-common:$arch")
	mkdir -p "$mono32"
	for deb in "$debs"/*.deb; do dpkg -x "$deb" "$mono32"; done
	rm -rf "$debs"
	sed "s|\$mono_libdir|$mono32/usr/lib|g" "$mono32/etc/mono/config" > "$mono32/config"
fi
mono() { MONO_CONFIG="$mono32/config" "$mono32/usr/bin/mono-sgen" "$@"; }

case "${1:-}" in
	test)
		dotnet build tests/PdsDotNetCtl.Tests -nologo -v q
		nuget=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
		out=tests/PdsDotNetCtl.Tests/bin/Debug/net48
		mono "$nuget/xunit.runner.console/2.9.3/tools/net472/xunit.console.x86.exe" "$out/PdsDotNetCtl.Tests.dll" -xml "$out/results.xml"
		# The plain closing line: N passed, N failed.
		sed -n 's/.*<assembly [^>]*total="\([0-9]*\)" passed="\([0-9]*\)" failed="\([0-9]*\)".*/\2 passed, \3 failed/p' "$out/results.xml"
		;;
	example)
		dotnet build example -nologo -v q
		mono example/bin/Debug/net48/Example.exe
		;;
	*)
		echo "usage: $0 test|example" >&2
		exit 2
		;;
esac
