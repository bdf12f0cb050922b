#!/usr/bin/env bash
# 启动服务替身（127.0.0.1:8090，已知 token：demo-token，用户：演示用户）与加载插件的 Word 宿主替身。
# 用法：bash stubs/start.sh [文档.docx]
set -e
cd "$(dirname "$0")/.."
dotnet build stubs/WordHost/WordHost.csproj -v q -nologo
dotnet build stubs/Service/Service.csproj -v q -nologo
export MONO_IOMAP=all
mono stubs/Service/bin/Debug/net48/MelroVik.Service.exe 8090 demo-token=演示用户 &
trap 'kill $!' EXIT
document=""
[ -n "$1" ] && document="$(realpath "$1")"
cd stubs/WordHost/bin/Debug/net48
mono WordHost.exe ${document:+"$document"}
