#!/usr/bin/env python3
"""Keeps build/Excluded.props: the files of the tree that the build leaves out, one a line with its reason.

  exclusions.py try [PATH ...]   take PATH (files or folders; none: every file listed as 'not compiled yet') off the
                                 list, build, and put back each file that has an error, until the build passes
  exclusions.py add PATH REASON  leave PATH out with that reason
"""
import os, re, subprocess, sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
FIRST = "802642f6f822a24c4850319e025e6c88533f6b72"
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

def declares(path, name):
    try:
        text = open(os.path.join(ROOT, path), encoding="utf-8", errors="replace").read()
    except OSError:
        return False
    return re.search(r"\b(class|struct|enum|interface|delegate [\w<>\[\],.]+) %s\b" % re.escape(name), text) is not None

def error_files():
    r = subprocess.run(["dotnet", "build", os.path.join(ROOT, "Shark.csproj"), "--no-restore", "-nologo",
                        "-v:q", "-clp:NoSummary;ErrorsOnly", "-p:TreatWarningsAsErrors=false"],
                       capture_output=True, text=True, cwd=ROOT)
    files = {}
    for line in r.stdout.splitlines():
        m = re.match(r"\s*(.+?)\(\d+,\d+\): error (CS\d+): (.*)", line)
        if m:
            path = os.path.relpath(m.group(1), ROOT)
            if not path.startswith(".."):
                path = path.replace(os.sep, "/")
                files.setdefault(path, NOT_YET)
                d = re.match(r"The namespace '.*' already contains a definition for '(\w+)'", m.group(3))
                if m.group(2) == "CS0101" and d:
                    files[path] = ("dup", d.group(1))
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
    first = set(subprocess.run(["git", "ls-tree", "-r", "--name-only", FIRST], capture_output=True, text=True,
                               cwd=ROOT).stdout.split())
    paths = sys.argv[2:]
    if paths:
        take = [p for p in entries if any(p == q or p.startswith(q.rstrip("/") + "/") for q in paths)]
    else:
        take = [p for p, why in entries.items() if why == NOT_YET and p in first]
    taken = set(take)
    for p in take:
        del entries[p]
    save(entries)
    while True:
        bad = error_files()
        if not bad:
            break
        written = sorted(f for f in bad if f not in first)
        if written:
            # files written since the first commit are never left out: mend them, then try again
            save(entries)
            sys.exit("errors in files written since the first commit: " + " ".join(written))
        outside = [f for f in bad if f not in taken]
        included = None
        for f, why in bad.items():
            if why != NOT_YET:
                if included is None:
                    included = [p.replace(os.sep, "/") for p in subprocess.run(["git", "ls-files", "*.cs"], capture_output=True,
                                text=True, cwd=ROOT).stdout.split() if p not in entries and p not in bad]
                others = [p for p in included if p != f and declares(p, why[1])]
                why = "duplicate of %s" % others[0] if others else NOT_YET
                print("  %s: %s (%s)" % (f, why, "class " + bad[f][1]))
            entries[f] = why
        save(entries)
        print("left out again: %d%s" % (len(bad), " (%d were in the build before)" % len(outside) if outside else ""), flush=True)
        for f in sorted(outside)[:20]:
            print("  was in:", f)
    print("brought in: %d of %d" % (len([p for p in take if p not in entries]), len(take)))

main()
