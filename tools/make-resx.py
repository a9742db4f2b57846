#!/usr/bin/env python3
"""Writes the forms' .resx files in src/ in their plainest form: every resource the designer code asks for
(ComponentResourceManager.GetObject / GetString keys, ImageResources' names) with a blank placeholder: a small
white PNG for an image, a 16x16 white icon for an icon, the text for a string. The images are base64 inside the
.resx. Run from the repository root: python3 tools/make-resx.py"""
import base64, struct, zlib

def png(width, height, rgba=(255, 255, 255, 255)):
    raw = b''.join(b'\x00' + bytes(rgba) * width for _ in range(height))
    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data) & 0xffffffff)
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 6, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))

def ico(size=16, bgra=(255, 255, 255, 255)):
    # one 32-bit BMP image (XOR pixels bottom-up, then the AND mask), the form readable by every System.Drawing
    pixels = bytes(bgra) * (size * size)
    mask = b'\x00' * (((size + 31) // 32) * 4 * size)
    header = struct.pack('<IiiHHIIiiII', 40, size, 2 * size, 1, 32, 0, len(pixels) + len(mask), 0, 0, 0, 0)
    image = header + pixels + mask
    return struct.pack('<HHH', 0, 1, 1) + struct.pack('<BBBBHHII', size, size, 0, 0, 1, 32, len(image), 22) + image

ICON = ('icon', None)
def IMAGE(w, h): return ('image', (w, h))
def TEXT(t): return ('text', t)

# form (file name) -> resources, in the order the designer code reads them
RESOURCES = {
    'ActivationForm': [('$this.Icon', ICON)],
    'ChoiceForm': [('pb1.Image', IMAGE(64, 48)), ('pb2.Image', IMAGE(64, 48)), ('pb3.Image', IMAGE(64, 48)),
                   ('pb8.Image', IMAGE(64, 48)), ('pb7.Image', IMAGE(64, 48)), ('pb4.Image', IMAGE(64, 48)),
                   ('pb5.Image', IMAGE(64, 48)), ('pb10.Image', IMAGE(64, 48)), ('pb6.Image', IMAGE(64, 48)),
                   ('pb9.Image', IMAGE(64, 48)), ('$this.Icon', ICON)],
    'ErrorDialog': [('$this.Icon', ICON)],
    'ExportDialog': [('infoLabel.Text', TEXT('Export packs the event and its media files into one package file, '
                                             'to copy to another computer or keep as a backup. Import opens a '
                                             'package and installs its event and media files on this computer.')),
                     ('$this.Icon', ICON)],
    # ImageResources: base name RightBooth.Properties.Resources
    'ImageResources': [('AppIcon', IMAGE(32, 32)), ('AppLogo', IMAGE(128, 128))],
    'MainForm2': [('$this.Icon', ICON)],
    'StartupForm': [('$this.Icon', ICON)],
    'CaptureForm': [('$this.Icon', ICON)],
    'CaptureSetupForm': [('$this.Icon', ICON)],
    'CaptureForm2': [('VideoGrabber1.TextOverlay_String', TEXT(''))],
    'RecordingForm': [('VideoGrabber1.TextOverlay_String', TEXT('')), ('$this.Icon', ICON)],
    'VideoPreviewForm2': [('VideoGrabber1.TextOverlay_String', TEXT('')), ('$this.Icon', ICON)],
}

HEADER = '''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype">
    <value>text/microsoft-resx</value>
  </resheader>
  <resheader name="version">
    <value>2.0</value>
  </resheader>
  <resheader name="reader">
    <value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <resheader name="writer">
    <value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value>
  </resheader>
  <assembly alias="System.Drawing" name="System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" />
'''

def binary(name, type_name, data):
    encoded = base64.b64encode(data).decode()
    lines = '\n'.join('        ' + encoded[i:i + 80] for i in range(0, len(encoded), 80))
    return ('  <data name="%s" type="%s, System.Drawing" mimetype="application/x-microsoft.net.object.bytearray.base64">\n'
            '    <value>\n%s\n</value>\n  </data>\n') % (name, type_name, lines)

def escape(text):
    return text.replace('&', '&amp;').replace('<', '&lt;').replace('>', '&gt;')

for form, items in RESOURCES.items():
    body = HEADER
    for name, (kind, arg) in items:
        if kind == 'icon':
            body += binary(name, 'System.Drawing.Icon', ico())
        elif kind == 'image':
            body += binary(name, 'System.Drawing.Bitmap', png(*arg))
        else:
            body += '  <data name="%s" xml:space="preserve">\n    <value>%s</value>\n  </data>\n' % (name, escape(arg))
    body += '</root>\n'
    with open('src/%s.resx' % form, 'w') as f:
        f.write(body)
    print('src/%s.resx' % form)
