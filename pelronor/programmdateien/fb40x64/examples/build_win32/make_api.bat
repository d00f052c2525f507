Placeholder for the Windows-only Firebird 4.0 x64 client file "fb40x64\examples\build_win32\make_api.bat" (named in the list of required program files); not usable on this system.
