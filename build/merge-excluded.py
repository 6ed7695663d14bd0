#!/usr/bin/env python3
"""git merge driver for build/Excluded.props: a file stays left out only while both sides leave it out.
   .git/config: [merge "excluded"] driver = python3 build/merge-excluded.py %O %A %B ; .gitattributes names the file."""
import re, sys

def load(path):
    return dict(re.findall(r'<Compile Remove="([^"]+)" />\s*<!-- (.*?) -->', open(path, encoding="utf-8").read()))

base, ours, theirs = (load(p) for p in sys.argv[1:4])
merged = {}
for path in set(ours) | set(theirs):
    if path in base and (path not in ours or path not in theirs):
        continue
    reasons = [r for r in (ours.get(path), theirs.get(path)) if r]
    merged[path] = next((r for r in reasons if r != "not compiled yet"), reasons[0])
lines = ["<Project>", "  <!-- Files that the build leaves out, each with its reason. The list only shrinks. -->", "  <ItemGroup>"]
lines += ['    <Compile Remove="%s" /> <!-- %s -->' % (p, merged[p]) for p in sorted(merged)]
lines += ["  </ItemGroup>", "</Project>", ""]
open(sys.argv[2], "w", encoding="utf-8").write("\n".join(lines))
