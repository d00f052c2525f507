Placeholder for the Windows-only Firebird 4.0 x64 client file "fb40x64\misc\upgrade\v3.0\security_database.sql" (named in the list of required program files); not usable on this system.
