Placeholder for the Windows-only Firebird 4.0 x64 client file "fb40x64\misc\upgrade\v4.0\udf_replace.sql" (named in the list of required program files); not usable on this system.
