#!/bin/bash
# Registers the Mountains stand-in as installed: writes HKEY_CLASSES_ROOT\CLSID\{B55C9B36-...} (the key
# MMapControl.IsMMapInstalled looks for, and HKEY_CLASSES_ROOT\CLSID with it) into Mono's registry.
set -e
csharp -e 'Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"CLSID\{B55C9B36-8A0F-463A-B367-9926963F08F7}").Close();'
