#!/usr/bin/env python3
# Makes the sample .lld facility files of the Fenlefen Express stand-in: a SQLite database with
# a Facility table (FacilityName) and a Door table (number, name, type; type 9 = PED-500
# deadbolt), encrypted with the same transform as stubs/InnKeeper/Encryption.cs (serial "ABC").
# Usage: make-lld.py OUT.lld "Facility name" "number:name:type" ...
import hashlib, os, sqlite3, sys, tempfile

def transform(data, serial="ABC"):
    out = bytearray(data)
    for block in range(0, (len(out) + 31) // 32):
        key = hashlib.sha256(f"{serial}:{block}".encode("ascii")).digest()
        for i in range(32):
            if block * 32 + i < len(out):
                out[block * 32 + i] ^= key[i]
    return bytes(out)

def make(path, facility, doors):
    fd, tmp = tempfile.mkstemp(suffix=".db")
    os.close(fd)
    os.remove(tmp)
    db = sqlite3.connect(tmp)
    db.execute("CREATE TABLE Facility (FacilityName TEXT)")
    db.execute("CREATE TABLE Door (number INTEGER, name TEXT, type INTEGER)")
    db.execute("INSERT INTO Facility VALUES (?)", (facility,))
    for door in doors:
        number, name, kind = door.split(":")
        db.execute("INSERT INTO Door VALUES (?, ?, ?)", (int(number), name, int(kind)))
    db.commit()
    db.close()
    with open(tmp, "rb") as f:
        data = f.read()
    os.remove(tmp)
    with open(path, "wb") as f:
        f.write(transform(data))

if __name__ == "__main__":
    make(sys.argv[1], sys.argv[2], sys.argv[3:])
