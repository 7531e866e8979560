#!/usr/bin/python3
"""Local FTP server for runs and tests (Debian python3-pyftpdlib), standing in for head office's FTP server. Run with /usr/bin/python3.
usage: ftpserver.py ROOT [PORT] [USER] [PASS]
Allows SIZE in ASCII mode, because Mono's FtpWebRequest GetFileSize sends SIZE without TYPE I."""
import sys, os
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        saved = self._current_type
        self._current_type = 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = saved

root = sys.argv[1]
port = int(sys.argv[2]) if len(sys.argv) > 2 else 2121
user = sys.argv[3] if len(sys.argv) > 3 else "user"
pw = sys.argv[4] if len(sys.argv) > 4 else "pass"
os.makedirs(root, exist_ok=True)
auth = DummyAuthorizer()
auth.add_user(user, pw, root, perm="elradfmwMT")
Handler.authorizer = auth
Handler.passive_ports = range(30000, 30100)
server = FTPServer(("127.0.0.1", port), Handler)
server.serve_forever()
