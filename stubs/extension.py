#!/usr/bin/env python3
"""Stand-in for the browser extension: frames the JSON request given as the argument (4-byte little-endian
length, then the text), starts the built Lanlefen.Plugin.exe under Mono with it on stdin, as the browser does,
and prints the text of the framed reply.
Usage: python3 stubs/extension.py '{"PluginTask":"GetVersion"}'"""
import os
import struct
import subprocess
import sys

exe = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'bin', 'Debug', 'net48', 'Lanlefen.Plugin.exe')
request = sys.argv[1].encode('utf-8')
reply = subprocess.run(['mono', exe], input=struct.pack('<I', len(request)) + request,
                       stdout=subprocess.PIPE, check=True).stdout
length, = struct.unpack('<I', reply[:4])
print(reply[4:4 + length].decode('utf-8'))
