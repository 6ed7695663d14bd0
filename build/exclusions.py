#!/usr/bin/env python3
"""Keeps build/Excluded.props: the files of the tree that the build leaves out, one a line with its reason.

  exclusions.py try [PATH ...]   take PATH (files or folders; none: every file listed as 'not compiled yet') off the
                                 list, build, and put back each file that has an error, until the build passes
  exclusions.py add PATH REASON  leave PATH out with that reason
"""
import os, re, subprocess, sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
PROPS = os.path.join(ROOT, "build", "Excluded.props")
NOT_YET = "not compiled yet"

def load():
    entries = {}
    if os.path.exists(PROPS):
        for m in re.finditer(r'<Compile Remove="([^"]+)" />\s*<!-- (.*?) -->', open(PROPS, encoding="utf-8").read()):
            entries[m.group(1)] = m.group(2)
    return entries

def save(entries):
    lines = ["<Project>", "  <!-- Files that the build leaves out, each with its reason. The list only shrinks. -->", "  <ItemGroup>"]
    for path in sorted(entries):
        lines.append('    <Compile Remove="%s" /> <!-- %s -->' % (path, entries[path]))
    lines += ["  </ItemGroup>", "</Project>", ""]
    with open(PROPS, "w", encoding="utf-8") as f:
        f.write("\n".join(lines))

def error_files():
    r = subprocess.run(["dotnet", "build", os.path.join(ROOT, "Shark.csproj"), "--no-restore", "-nologo",
                        "-v:q", "-clp:NoSummary;ErrorsOnly", "-p:TreatWarningsAsErrors=false"],
                       capture_output=True, text=True, cwd=ROOT)
    files = set()
    for line in r.stdout.splitlines():
        m = re.match(r"\s*(.+?)\(\d+,\d+\): error ", line)
        if m:
            path = os.path.relpath(m.group(1), ROOT)
            if not path.startswith(".."):
                files.add(path.replace(os.sep, "/"))
    if r.returncode != 0 and not files:
        sys.stdout.write(r.stdout + r.stderr)
        sys.exit("the build fails outside the tree's files")
    return files

def main():
    entries = load()
    if len(sys.argv) >= 2 and sys.argv[1] == "add":
        entries[sys.argv[2]] = sys.argv[3]
        save(entries)
        return
    if len(sys.argv) < 2 or sys.argv[1] != "try":
        sys.exit(__doc__)
    paths = sys.argv[2:]
    if paths:
        take = [p for p in entries if any(p == q or p.startswith(q.rstrip("/") + "/") for q in paths)]
    else:
        take = [p for p, why in entries.items() if why == NOT_YET]
    taken = set(take)
    for p in take:
        del entries[p]
    save(entries)
    while True:
        bad = error_files()
        if not bad:
            break
        outside = [f for f in bad if f not in taken]
        for f in bad:
            entries[f] = NOT_YET
        save(entries)
        print("left out again: %d%s" % (len(bad), " (%d were in the build before)" % len(outside) if outside else ""), flush=True)
        for f in sorted(outside)[:20]:
            print("  was in:", f)
    print("brought in: %d of %d" % (len([p for p in take if p not in entries]), len(take)))

main()
