src/bin/AjaxHistory.dll: src/*.cs stubs/*
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Web.Extensions -resource:stubs/history.js,history.js src/*.cs stubs/*.cs

run: src/bin/AjaxHistory.dll
	fastcgi-mono-server4 --applications=/:src --socket=tcp:127.0.0.1:9000 & trap "kill $$!" EXIT INT TERM; nginx -p . -c nginx.conf

test: src/bin/AjaxHistory.dll
	[ -d node_modules ] || npm ci
	node --test
