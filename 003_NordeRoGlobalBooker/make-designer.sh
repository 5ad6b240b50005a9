#!/usr/bin/env bash
# Makes Resource.designer.cs from the library's Android resources with Debian's aapt
# (apt-get install aapt android-framework-res), as Xamarin.Android's build does: the resource files are
# copied under lower-case names (aapt takes no capitals in file names), aapt writes R.java, and each
# `public static final int name=0x...;` becomes a C# const in NordeRo.GlobalBooker.Resource, its name
# given back the case of the file it came from.
set -e
cd "$(dirname "$0")"
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
mkdir -p "$work/res" "$work/gen"
for f in $(cd Resources && find . -type f -name '*.xml'); do
    dir=$(dirname "$f"); name=$(basename "$f")
    mkdir -p "$work/res/$dir"
    cp "Resources/$f" "$work/res/$dir/$(echo "$name" | tr 'A-Z' 'a-z')"
done
aapt package -f -m -J "$work/gen" -M Properties/AndroidManifest.xml -S "$work/res" \
    -I /usr/share/android-framework-res/framework-res.apk
names=$(cd Resources && find . -type f -name '*.xml' -printf '%f\n')
python3 - "$(find "$work/gen" -name R.java)" Resource.designer.cs $names <<'PY'
import re, sys
src = open(sys.argv[1]).read()
CSHARP_KEYWORDS = set("""abstract as base bool break byte case catch char checked class const continue decimal default
delegate do double else enum event explicit extern false finally fixed float for foreach goto if implicit in int interface
internal is lock long namespace new null object operator out override params private protected public readonly ref return
sbyte sealed short sizeof stackalloc static string struct switch this throw true try typeof uint ulong unchecked unsafe
ushort using virtual void volatile while""".split())
case = {n[:-4].lower(): n[:-4] for n in sys.argv[3:]}
lines = ["#pragma warning disable 1591", "// Made by make-designer.sh from aapt's R.java; do not edit.", "",
         "namespace NordeRo.GlobalBooker", "{", "\tpublic partial class Resource", "\t{"]
for kind, body in re.findall(r"public static final class (\w+) \{(.*?)\n    \}", src, re.S):
    fields = re.findall(r"public static final int (\w+)=(0x[0-9a-f]+);", body)
    if not fields:
        continue
    lines += ["\t\tpublic partial class %s" % (kind[0].upper() + kind[1:]), "\t\t{"]
    for name, value in fields:
        if kind in ("drawable", "layout", "mipmap", "menu", "xml", "anim", "raw"):
            name = case.get(name, name)
        if name in CSHARP_KEYWORDS:
            name = "@" + name
        lines.append("\t\t\tpublic const int %s = %d;" % (name, int(value, 16)))
    lines.append("\t\t}")
lines += ["\t}", "}", "#pragma warning restore 1591", ""]
open(sys.argv[2], "w").write("\n".join(lines))
PY
