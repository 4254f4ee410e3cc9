// 서버 대역(stand-in): ApiService.cs가 호출하는 프로그램 서버를 이 컴퓨터에서 대신하는 작은 JSON 서버입니다.
// Node.js 내장 모듈만 사용하며 127.0.0.1에서만 듣습니다. 사용자는 메모리에만 보관하고,
// 고정 데이터(관리자 계정, 프로그램 목록)는 같은 폴더의 seed.json에서 읽습니다.
// 실행: node stubs/server.js --port 8080
'use strict';

const http = require('http');
const fs = require('fs');
const path = require('path');
const crypto = require('crypto');

const portIndex = process.argv.indexOf('--port');
const port = portIndex >= 0 ? Number(process.argv[portIndex + 1]) : 8080;

const seed = JSON.parse(fs.readFileSync(path.join(__dirname, 'seed.json'), 'utf8'));
const users = new Map(seed.users.map((u) => [u.id, Object.assign({}, u)]));
const programs = seed.programs;

function send(res, status, body)
{
    const text = JSON.stringify(body);
    res.writeHead(status, { 'Content-Type': 'application/json; charset=utf-8', 'Content-Length': Buffer.byteLength(text) });
    res.end(text);
}

function findByEmail(email)
{
    if (!email) return null;
    for (const user of users.values())
    {
        if (user.email === email) return user;
    }
    return null;
}

// 각 경로의 처리 함수: (body, 경로의 :id) => [상태 코드, 응답 본문]
const routes = {
    'POST /login': (b) =>
    {
        const user = users.get(b.id);
        if (!user || user.password !== b.password) return [401, { error: 'ID 또는 비밀번호가 올바르지 않습니다.' }];
        return [200, { message: '로그인 성공', userType: user.userType, name: user.name, id: user.id }];
    },
    'POST /register': (b) =>
    {
        if (!b.id || !b.password) return [400, { error: 'ID와 비밀번호는 필수 항목입니다.' }];
        if (users.has(b.id)) return [409, { error: '이미 사용 중인 ID입니다.' }];
        if (findByEmail(b.email)) return [409, { error: '이미 등록된 이메일입니다.' }];
        users.set(b.id, {
            id: b.id, password: b.password, hp: b.hp, email: b.email, sangho: b.sangho, name: b.name,
            hint: b.hint, hint_answer: b.hint_answer, bigo: b.bigo, userType: 'normal', points: 0
        });
        return [201, { message: '회원가입 성공', id: b.id }];
    },
    'POST /get-password-hint': (b) =>
    {
        const user = findByEmail(b.email);
        if (!user) return [404, { error: '등록되지 않은 이메일입니다.' }];
        return [200, { hint: user.hint, message: '힌트 질문 조회 성공' }];
    },
    'POST /verify-hint-answer': (b) =>
    {
        const user = findByEmail(b.email);
        if (!user) return [404, { error: '등록되지 않은 이메일입니다.' }];
        if (!b.hint_answer || user.hint_answer !== b.hint_answer) return [401, { error: '힌트 답변이 일치하지 않습니다.' }];
        user.password = crypto.randomBytes(6).toString('hex');
        // 실제 서버라면 이메일로 보낼 임시 비밀번호를 콘솔에 출력합니다.
        console.log(`임시 비밀번호 발급: id=${user.id} email=${user.email} password=${user.password}`);
        return [200, { success: true, message: '임시 비밀번호가 이메일로 발송되었습니다.' }];
    },
    'GET /getUserPoints': (b, id) =>
    {
        const user = users.get(id);
        if (!user) return [404, { success: false, error: '사용자를 찾을 수 없습니다.' }];
        return [200, { success: true, user: { points: user.points, name: user.name, id: user.id } }];
    },
    'POST /deductPoint': (b) =>
    {
        const user = users.get(b.id);
        const amount = Number(b.amount);
        if (!user) return [404, { error: '사용자를 찾을 수 없습니다.' }];
        if (user.points < amount) return [400, { error: '포인트가 부족합니다.' }];
        user.points -= amount;
        return [200, { success: true, message: '포인트 차감 완료', deductedAmount: amount, currentPoints: user.points }];
    },
    'POST /updatePoints': (b) =>
    {
        const admin = users.get(b.adminId);
        if (!admin || admin.userType !== 'admin' || admin.password !== b.adminPassword)
        {
            return [403, { success: false, error: '관리자 권한이 없습니다.' }];
        }
        const user = users.get(b.userId);
        if (!user) return [404, { success: false, error: '사용자를 찾을 수 없습니다.' }];
        user.points = Number(b.points);
        return [200, { success: true, message: '포인트 업데이트 완료' }];
    },
    'PUT /changeMyPassword': (b) =>
    {
        const user = users.get(b.id);
        if (!user || user.password !== b.currentPassword)
        {
            return [401, { success: false, error: '현재 비밀번호가 올바르지 않습니다.' }];
        }
        user.password = b.newPassword;
        return [200, { success: true, message: '비밀번호 변경 완료' }];
    },
    'POST /logout': (b) =>
    {
        if (!users.has(b.userId)) return [404, { success: false, error: '사용자를 찾을 수 없습니다.' }];
        return [200, { success: true, message: '로그아웃 완료' }];
    },
    'GET /getUserPrograms': (b, id) =>
    {
        if (!users.has(id)) return [404, { error: '사용자를 찾을 수 없습니다.' }];
        return [200, { id: id, programs: programs.filter((p) => p.targetId === 'all' || p.targetId === id) }];
    }
};

const server = http.createServer((req, res) =>
{
    const chunks = [];
    req.on('data', (chunk) => chunks.push(chunk));
    req.on('end', () =>
    {
        // "/getUserPoints/abc" 는 경로 "/getUserPoints" 와 :id "abc" 로 나눕니다.
        const match = /^(\/[^/?]*)(?:\/([^?]*))?/.exec(req.url);
        const handler = routes[req.method + ' ' + match[1]];
        if (!handler) return send(res, 404, { error: '요청한 경로를 찾을 수 없습니다.' });
        let body = {};
        try
        {
            if (chunks.length > 0) body = JSON.parse(Buffer.concat(chunks).toString('utf8'));
            const id = match[2] === undefined ? undefined : decodeURIComponent(match[2]);
            const [status, reply] = handler(body || {}, id);
            send(res, status, reply);
        }
        catch (e)
        {
            send(res, 400, { error: '잘못된 요청 형식입니다.' });
        }
    });
});

server.listen(port, '127.0.0.1', () =>
{
    console.log(`서버 대역 실행 중: http://127.0.0.1:${server.address().port}`);
});
