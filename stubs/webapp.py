#!/usr/bin/env python3
"""Stand-in for the web application and its runtime web service, on localhost (port 49991 by default, the port of
the service address in Properties/Settings). Everything received is stored in the folder given at its start.
- POST /WorkflowRuntime/LanleFenRuntimeService.asmx: the SOAP runtime service. DeleteTempDataFiles(fileName)
  deletes the stored file of that name, SaveFileData(fileName, data) appends the block to it; a call without the
  AuthenticationToken header is refused with a SOAP fault.
- POST on any other path (UploadFile.aspx, an API's Url with ?submissionId=...): a multipart/form-data upload; each
  file is stored under its own name, and the line "<path and query> <Authorization header or ->" is appended to
  requests.log.
Usage: python3 stubs/webapp.py FOLDER [PORT]"""
import base64
import email.parser
import email.policy
import http.server
import os
import sys
import xml.etree.ElementTree as ElementTree

SOAP = '{http://schemas.xmlsoap.org/soap/envelope/}'
SERVICE = '{http://tempuri.org/}'
folder = os.path.abspath(sys.argv[1])


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def read_body(self):
        if self.headers.get('Transfer-Encoding', '').lower() != 'chunked':
            return self.rfile.read(int(self.headers.get('Content-Length', 0)))
        body = b''
        while True:
            size = int(self.rfile.readline().split(b';')[0], 16)
            body += self.rfile.read(size)
            self.rfile.readline()
            if size == 0:
                return body

    def reply(self, status, content_type, text):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.read_body()
        if self.path.split('?')[0].endswith('/LanleFenRuntimeService.asmx'):
            self.runtime_service(ElementTree.fromstring(body))
        else:
            self.upload(body)

    def runtime_service(self, envelope):
        token = envelope.find(f'{SOAP}Header/{SERVICE}AuthenticationToken/{SERVICE}Id')
        call = envelope.find(f'{SOAP}Body')[0]
        operation = call.tag.replace(SERVICE, '')
        if token is None or not token.text:
            return self.reply(500, 'text/xml; charset=utf-8', envelope_of(
                '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>No authentication token.</faultstring></soap:Fault>'))
        path = os.path.join(folder, os.path.basename(call.findtext(f'{SERVICE}fileName')))
        if operation == 'DeleteTempDataFiles':
            if os.path.exists(path):
                os.remove(path)
        elif operation == 'SaveFileData':
            with open(path, 'ab') as stored:
                stored.write(base64.b64decode(call.findtext(f'{SERVICE}data') or ''))
        self.reply(200, 'text/xml; charset=utf-8', envelope_of(f'<{operation}Response xmlns="http://tempuri.org/" />'))

    def upload(self, body):
        head = f'Content-Type: {self.headers["Content-Type"]}\r\n\r\n'.encode('utf-8')
        form = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(head + body)
        for part in form.iter_parts():
            if part.get_filename():
                with open(os.path.join(folder, os.path.basename(part.get_filename())), 'wb') as stored:
                    stored.write(part.get_payload(decode=True))
        with open(os.path.join(folder, 'requests.log'), 'a') as log:
            log.write(f'{self.path} {self.headers.get("Authorization", "-")}\n')
        self.reply(200, 'text/plain', 'OK')


def envelope_of(content):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            f'<soap:Body>{content}</soap:Body></soap:Envelope>')


if __name__ == '__main__':
    os.makedirs(folder, exist_ok=True)
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 49991
    http.server.ThreadingHTTPServer(('127.0.0.1', port), Handler).serve_forever()
