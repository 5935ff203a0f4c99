#!/usr/bin/env python3
"""Stand-in for the SMP328U04 radio (a device): python3 stubs/radio.py LINK MEMORY

Opens a pseudo-terminal, makes LINK a symlink to it and answers the programming tool there:
READ -> the lines kept in the file MEMORY, then END; WRITE, lines, END -> stores the lines, answers OK.
Runs until it is stopped."""
import os
import pty
import sys
import tty

link, memory = sys.argv[1:3]
master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
open(memory, "ab").close()
port = os.fdopen(master, "rb")
while True:
    command = port.readline().strip()
    if command == b"READ":
        with open(memory, "rb") as f:
            os.write(master, f.read() + b"END\n")
    elif command == b"WRITE":
        lines = []
        while (line := port.readline()) != b"END\n":
            lines.append(line)
        with open(memory, "wb") as f:
            f.write(b"".join(lines))
        os.write(master, b"OK\n")
